/*
 * Four bow skills share one flow. Update maps each button to a SkillPrefab index, takes the local
 * allowAttack lock and the shared Hero Fireball lock, and sets JoystickOnOff to "0". It then
 * starts a grounded or an in-flight coroutine, depending on flying.Flying. Each coroutine plays
 * the clip, shows the BowArrow model after 0.6 s, waits again, reads the StatusC stats, hides the
 * bow and spawns the prefab at attackPoint. An Invoke then calls allowattackFuncion or
 * allowattackFuncioninFly, which clear both locks and set JoystickOnOff back to "10". The
 * in-flight variants also raise the Arms and Body layers and the Fire bool, and only the in-flight
 * release resets them.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class BowArrowAttack : MonoBehaviour
{
    public AnimationClip powerAnim;
    public GameObject controls;
    public Animator anim;
    public GameObject attackPoint;
    int str;
    int matk;
    /// <summary>
    /// The buttons use indices 0 to 3, so at least four prefabs are needed, and the one at index 2
    /// must carry MultipleBowArrow.
    /// </summary>
    public Transform[] SkillPrefab;
    public AudioClip FireSound;

    public GameObject Hero;

    public GameObject BowArrow;

    public GameObject ElectricParticle;
    public GameObject ParticlePoint;

    private bool allowAttack = true;

    // Use this for initialization
    void Start()
    {
        // The bow model stays hidden until a coroutine shows it partway through the draw.
        BowArrow.gameObject.SetActive(false);
    }
    void Update()
    {
        // All four blocks also accept J. The first block clears allowAttack before the next one is
        // checked, so a J press fires only the Fire13 normal arrow in that frame.
        if (CFInput.GetButton("Fire13") || Input.GetKeyDown(KeyCode.J))
        {

            if (allowAttack && Hero.GetComponent<AttackTriggerC>().Fireball == true)
            {
                GetComponent<AttackTriggerC>().JoystickOnOff = "0";
                allowAttack = false;
                Hero.GetComponent<AttackTriggerC>().Fireball = false;
                // If Flying is false the grounded coroutine starts, and if it is true the
                // in-flight one starts; both get the same prefab index.
                if (GetComponent<flying>().Flying == false)
                {
                    print("false");
                    StartCoroutine(FireArrow(0));
                }
                if (GetComponent<flying>().Flying == true)
                {
                    print("true");
                    StartCoroutine(FireArrowinFly(0));
                }
                
            }
        }
        // Fire2 fires the electric arrow, prefab index 1.
        if (CFInput.GetButton("Fire2") || Input.GetKeyDown(KeyCode.J))
        {

            if (allowAttack && Hero.GetComponent<AttackTriggerC>().Fireball == true)
            {
                GetComponent<AttackTriggerC>().JoystickOnOff = "0";
                allowAttack = false;
                Hero.GetComponent<AttackTriggerC>().Fireball = false;
                if (GetComponent<flying>().Flying == false)
                {
                    print("false");
                    StartCoroutine(FireArrowElectric(1));
                }
                if (GetComponent<flying>().Flying == true)
                {
                    print("true");
                    StartCoroutine(FireArrowElectricFly(1));
                }
               
            }
        }
        // Fire3 fires the multiple-arrow skill, prefab index 2.
        if (CFInput.GetButton("Fire3") || Input.GetKeyDown(KeyCode.J))
        {

            if (allowAttack&& Hero.GetComponent<AttackTriggerC>().Fireball == true)
            {
                GetComponent<AttackTriggerC>().JoystickOnOff = "0";
                allowAttack = false;
                Hero.GetComponent<AttackTriggerC>().Fireball = false;
                if (GetComponent<flying>().Flying == false)
                {
                    print("false");
                    StartCoroutine(FireArrowMultiple(2));
                }
                if (GetComponent<flying>().Flying == true)
                {
                    print("true");
                    StartCoroutine(FireArrowMultipleFly(2));
                }
                
            }
        }
        // Fire5 reuses the normal-arrow coroutines with prefab index 3.
        if (CFInput.GetButton("Fire5") || Input.GetKeyDown(KeyCode.J))
        {

            if (allowAttack && Hero.GetComponent<AttackTriggerC>().Fireball == true)
            {
                GetComponent<AttackTriggerC>().JoystickOnOff = "0";
                allowAttack = false;
                Hero.GetComponent<AttackTriggerC>().Fireball = false;
                if (GetComponent<flying>().Flying == false)
                {
                    print("false");
                    StartCoroutine(FireArrow(3));
                }
                if (GetComponent<flying>().Flying == true)
                {
                    print("true");
                    StartCoroutine(FireArrowinFly(3));
                }
            }
        }
        
    }
    //Normal Arrows
    IEnumerator FireArrow(int count)
    {
        // Grounded normal arrow: 0.6 s until the bow appears, 0.7 s more until release, then 0.2 s
        // until unlock, so the lock lasts 1.5 s.
        if (powerAnim && anim)
        {
            anim.Play(powerAnim.name);
        }
        
        // play animation, wait until damage and then check conditions

        yield return new WaitForSeconds(.6f);
        BowArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(.7f);

        // The stats are read at release, not at the button press, so changes during the draw
        // count.
        str = this.GetComponent<StatusC>().addAtk;

        matk = this.GetComponent<StatusC>().addMatk;

        //if bullet having sound setting to play sound
        if (FireSound)
        {
            GetComponent<AudioSource>().PlayOneShot(FireSound);
        }
        BowArrow.gameObject.SetActive(false);
        //instantiate bullet with attack point

        Transform bulletShootout = Instantiate(SkillPrefab[count], attackPoint.transform.position, attackPoint.transform.rotation);
        // Setting hands the stats, the "Player" string and this object to the spawned projectile's
        // BulletStatusC.
        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);

        // Invoke looks the method up by name, so renaming allowattackFuncion would stop the unlock
        // without a compile error.
        Invoke("allowattackFuncion", .2f);
    }
    

    /// <summary>
    /// In-flight normal arrow: the grounded timings of 0.6 + 0.7 s and a 0.2 s unlock, plus the
    /// Animator layer setup.
    /// </summary>
    IEnumerator FireArrowinFly(int count)
    {
        if (powerAnim && anim)
        {
            anim.Play(powerAnim.name);
        }
        // In flight the Arms and Body layers go to full weight and Fire is set. Only
        // allowattackFuncioninFly resets them, so every in-flight coroutine must end with that
        // release.
        anim.SetLayerWeight(anim.GetLayerIndex("Arms"), 1);
        anim.SetLayerWeight(anim.GetLayerIndex("Body"), 1);
        anim.GetComponent<Animator>().SetBool("Fire", true);

        // play animation, wait until damage and then check conditions

        yield return new WaitForSeconds(.6f);
        BowArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(.7f);

        str = this.GetComponent<StatusC>().addAtk;

        matk = this.GetComponent<StatusC>().addMatk;

        //if bullet having sound setting to play sound
        if (FireSound)
        {
            GetComponent<AudioSource>().PlayOneShot(FireSound);
        }
        BowArrow.gameObject.SetActive(false);
        //instantiate bullet with attack point

        Transform bulletShootout = Instantiate(SkillPrefab[count], attackPoint.transform.position, attackPoint.transform.rotation);
        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);

        // The in-flight release clears the layer weights and the Fire bool as well as the locks.
        Invoke("allowattackFuncioninFly", .2f);
    }
    //Electric Arrow
    IEnumerator FireArrowElectric(int count)
    {
        // Electric arrow: the particle spawns at once, then 0.6 + 0.8 s to release and 0.3 s to
        // unlock, 1.7 s in all.
        if (powerAnim && anim)
        {
            anim.Play(powerAnim.name);
        }

        // The particle is optional, but ParticlePoint must be assigned whenever ElectricParticle
        // is set.
        if (ElectricParticle)
        {
           
           Instantiate(ElectricParticle, ParticlePoint.transform.position, ParticlePoint.transform.rotation);
        }

        // play animation, wait until damage and then check conditions

        yield return new WaitForSeconds(.6f);
        BowArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(.8f);

        str = this.GetComponent<StatusC>().addAtk;

        matk = this.GetComponent<StatusC>().addMatk;

        //if bullet having sound setting to play sound
        if (FireSound)
        {
            GetComponent<AudioSource>().PlayOneShot(FireSound);
        }
        BowArrow.gameObject.SetActive(false);
        //instantiate bullet with attack point

        Transform bulletShootout = Instantiate(SkillPrefab[count], attackPoint.transform.position, attackPoint.transform.rotation);
        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);

        Invoke("allowattackFuncion", .3f);
    }

    IEnumerator FireArrowElectricFly(int count)
    {
        if (powerAnim && anim)
        {
            anim.Play(powerAnim.name);
        }
        // Same layer and Fire setup as FireArrowinFly; the in-flight release 0.3 s after the shot
        // resets it.
        anim.SetLayerWeight(anim.GetLayerIndex("Arms"), 1);
        anim.SetLayerWeight(anim.GetLayerIndex("Body"), 1);
        anim.GetComponent<Animator>().SetBool("Fire", true);

        if (ElectricParticle)
        {

            Instantiate(ElectricParticle, ParticlePoint.transform.position, ParticlePoint.transform.rotation);
        }

        // play animation, wait until damage and then check conditions

        yield return new WaitForSeconds(.6f);
        BowArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(.8f);

        str = this.GetComponent<StatusC>().addAtk;

        matk = this.GetComponent<StatusC>().addMatk;

        //if bullet having sound setting to play sound
        if (FireSound)
        {
            GetComponent<AudioSource>().PlayOneShot(FireSound);
        }
        BowArrow.gameObject.SetActive(false);
        //instantiate bullet with attack point

        Transform bulletShootout = Instantiate(SkillPrefab[count], attackPoint.transform.position, attackPoint.transform.rotation);
        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);

        Invoke("allowattackFuncioninFly", .3f);
    }

    //Multiple Arrows Skill
    IEnumerator FireArrowMultiple(int count)
    {
        // Multiple arrows: the same 0.6 + 0.8 s draw and 0.3 s unlock as the electric arrow, with
        // no particle.
        if (powerAnim && anim)
        {
            anim.Play(powerAnim.name);
        }

        // play animation, wait until damage and then check conditions

        yield return new WaitForSeconds(.6f);
        BowArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(.8f);

        str = this.GetComponent<StatusC>().addAtk;

        matk = this.GetComponent<StatusC>().addMatk;

        //if bullet having sound setting to play sound
        if (FireSound)
        {
            GetComponent<AudioSource>().PlayOneShot(FireSound);
        }
        BowArrow.gameObject.SetActive(false);
        //instantiate bullet with attack point

        Transform bulletShootout = Instantiate(SkillPrefab[count], attackPoint.transform.position, attackPoint.transform.rotation);
        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);
        // Setting runs first, so the stats are on the projectile before MultipleBowArrow.FireArrow
        // is called on it.
        bulletShootout.GetComponent<MultipleBowArrow>().FireArrow();
        Invoke("allowattackFuncion", .3f);
    }

    /// <summary>
    /// In-flight multiple arrows, with the same layer and Fire setup as the other in-flight
    /// coroutines.
    /// </summary>
    IEnumerator FireArrowMultipleFly(int count)
    {
        if (powerAnim && anim)
        {
            anim.Play(powerAnim.name);
        }
        anim.SetLayerWeight(anim.GetLayerIndex("Arms"), 1);
        anim.SetLayerWeight(anim.GetLayerIndex("Body"), 1);
        anim.GetComponent<Animator>().SetBool("Fire", true);
        // play animation, wait until damage and then check conditions

        yield return new WaitForSeconds(.6f);
        BowArrow.gameObject.SetActive(true);
        yield return new WaitForSeconds(.8f);

        str = this.GetComponent<StatusC>().addAtk;

        matk = this.GetComponent<StatusC>().addMatk;

        //if bullet having sound setting to play sound
        if (FireSound)
        {
            GetComponent<AudioSource>().PlayOneShot(FireSound);
        }
        BowArrow.gameObject.SetActive(false);
        //instantiate bullet with attack point

        Transform bulletShootout = Instantiate(SkillPrefab[count], attackPoint.transform.position, attackPoint.transform.rotation);
        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);
        // The same call order as the grounded multiple-arrow skill.
        bulletShootout.GetComponent<MultipleBowArrow>().FireArrow();
        Invoke("allowattackFuncioninFly", .3f);
    }

    /// <summary>
    /// Resets the Animator state raised by the in-flight coroutines, then does the same work as
    /// allowattackFuncion.
    /// </summary>
    void allowattackFuncioninFly()
    {
        anim.SetLayerWeight(anim.GetLayerIndex("Arms"), 0);
        anim.SetLayerWeight(anim.GetLayerIndex("Body"), 0);
        anim.GetComponent<Animator>().SetBool("Fire", false);
        // Restores JoystickOnOff to "10" from the "0" set when the attack began.
        GetComponent<AttackTriggerC>().JoystickOnOff = "10";
        allowAttack = true;
        Hero.GetComponent<AttackTriggerC>().Fireball = true;
    }

    /// <summary>
    /// Grounded release: restores JoystickOnOff and clears both locks so that any button can fire
    /// again.
    /// </summary>
    void allowattackFuncion()
    {
        GetComponent<AttackTriggerC>().JoystickOnOff = "10";
        allowAttack = true;
        Hero.GetComponent<AttackTriggerC>().Fireball = true;

    }
}
