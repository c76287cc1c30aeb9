/*
 * Fires the player's projectile skill from Fire2 or J, with separate timing for flight and ground.
 * Update checks the local allowAttack flag and the Hero's shared Fireball flag, clears both, sets
 * JoystickOnOff to "0", and starts one of two coroutines depending on flying_status. Each
 * coroutine reads attack stats from StatusC, plays the optional sound, spawns SkillPrefab at
 * attackPoint and hands it the stats. It then schedules allowattackFuncion, which restores the
 * flags and resets the animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
    public AnimationClip powerAnim;
    public GameObject controls;
    public Animator anim;
    public GameObject attackPoint;
    public Transform SkillPrefab;
    int str, matk;
    public AudioClip FireSound;
    public GameObject Hero;
    public GameObject Player;
    public AnimationClip FlyFireAnimation;
    bool allowAttack = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (CFInput.GetButton("Fire2") || Input.GetKeyDown(KeyCode.J))
        {
           



            if (allowAttack && Hero.GetComponent<AttackTriggerC>().Fireball)

            {

                // Flying shots drive the upper-body animator layers; ground shots play powerAnim.
                if (GetComponent<flying>().flying_status)
                {
                    GetComponent<AttackTriggerC>().JoystickOnOff = "0";
                    allowAttack = false;
                    Hero.GetComponent<AttackTriggerC>().Fireball = false;
                    StartCoroutine(ShootFireBallFlying());
                }

                if (!GetComponent<flying>().flying_status)
                {
                    GetComponent<AttackTriggerC>().JoystickOnOff = "0";
                    allowAttack = false;
                    Hero.GetComponent<AttackTriggerC>().Fireball = false;
                    StartCoroutine(ShootFireBall());
                }

            }

        }
    }

    IEnumerator ShootFireBallFlying()
    {

        // Raising the Arms and Body layer weights to 1 lets the Fire animation show on those
        // layers while flying; allowattackFuncion drops them back to 0.
        anim.SetLayerWeight(anim.GetLayerIndex("Arms"), 1);
        anim.SetLayerWeight(anim.GetLayerIndex("Body"), 1);
        anim.GetComponent<Animator>().SetBool("Fire", true);



        yield return new WaitForSeconds(.6f);

        // Stats are read after the wind-up, so a StatusC change during the 0.6 s wait still
        // counts.
        str = GetComponent<StatusC>().addAtk;
        matk = GetComponent<StatusC>().addMatk;



        if (FireSound)
        {
            GetComponent<AudioSource>().PlayOneShot(FireSound);
        }

        Transform bulletShootout = Instantiate(SkillPrefab, attackPoint.transform.position, attackPoint.transform.rotation);

        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);

        // Flying timing: 0.6 s wind-up plus 0.5 s delay, so attacks return about 1.1 s after the
        // press, the same total as on the ground (0.1 s + 1 s).
        Invoke("allowattackFuncion", 0.5f);


    }

    IEnumerator ShootFireBall()
    {
        if (powerAnim && anim)
        {
            anim.Play(powerAnim.name);

        }
        yield return new WaitForSeconds(.1f);

        str = GetComponent<StatusC>().addAtk;
        matk = GetComponent<StatusC>().addMatk;



        if (FireSound)
        {
            GetComponent<AudioSource>().PlayOneShot(FireSound);
        }

        Transform bulletShootout = Instantiate(SkillPrefab, attackPoint.transform.position, attackPoint.transform.rotation);

        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);

        Invoke("allowattackFuncion", 1f);


    }

    void allowattackFuncion()

    {

        // Runs after either path, so it clears the flying layers and the Fire bool after a ground
        // shot as well, where they were never raised.
        anim.SetLayerWeight(anim.GetLayerIndex("Arms"), 0);
        anim.SetLayerWeight(anim.GetLayerIndex("Body"), 0);
        anim.GetComponent<Animator>().SetBool("Fire", false);


        GetComponent<AttackTriggerC>().JoystickOnOff = "10";
        allowAttack = true;
        Hero.GetComponent<AttackTriggerC>().Fireball = true;
    }



}
