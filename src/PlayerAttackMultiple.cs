/*
 * Automatic fire for Fire6: pressed is set on button down and cleared on button up. While it stays
 * set, Update plays powerAnim, reads the stats and spawns a projectile at most every 0.2 seconds.
 * Unlike the single-shot scripts, Update here does not consult the Hero's Fireball flag.
 * ShootMultiple, shootGun and allowattackFuncion hold the same steps split into a timed coroutine,
 * a bare spawn and a flag reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerAttackMultiple : MonoBehaviour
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
    public bool pressed;
    public float nextfire;
    bool allowAttack = true;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {


        if (CFInput.GetButtonDown("Fire6"))
        {
            pressed = true;
        }

        if (CFInput.GetButtonUp("Fire6"))
        {
            pressed = false;
        }

        if (pressed)
        {
            GetComponent<AttackTriggerC>().JoystickOnOff = "0";
            anim.Play(powerAnim.name);
            str = GetComponent<StatusC>().addAtk;
            matk = GetComponent<StatusC>().addMatk;


            // The test is strictly greater than nextfire, so holding the button once nextfire has
            // passed fires at once and then about every 0.2 s: held for one second, that is
            // roughly five shots, depending on frame timing.
            if (Time.time > nextfire)
            {
                nextfire = Time.time + 0.2f;
                if (FireSound)
                {
                    GetComponent<AudioSource>().PlayOneShot(FireSound);
                }

                Transform bulletShootout = Instantiate(SkillPrefab, attackPoint.transform.position, attackPoint.transform.rotation);

                bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);

            }
        }

        if (!pressed)
        {
            // Written on every frame the button is up, so JoystickOnOff returns to "10" as soon as
            // it is released.
            GetComponent<AttackTriggerC>().JoystickOnOff = "10";
        }
           

    }

    IEnumerator ShootMultiple()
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




        Invoke("allowattackFuncion", 1f);


    }

    void shootGun()
    {
        Transform bulletShootout = Instantiate(SkillPrefab, attackPoint.transform.position, attackPoint.transform.rotation);

        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);

    }

    void allowattackFuncion()

    {
        GetComponent<AttackTriggerC>().JoystickOnOff = "10";
        allowAttack = true;
        Hero.GetComponent<AttackTriggerC>().Fireball = true;
    }




}
