/*
 * Fires one projectile per press. Update checks the Fire1 button or the J key, then takes two
 * locks: the local allowAttack and Hero's AttackTriggerC.Fireball, which the other attack scripts
 * also check. It then starts ShootFireBall, which plays the clip, waits half a second, reads the
 * StatusC stats and spawns SkillPrefab at attackPoint. allowattackFuncion releases both locks one
 * second later.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class AxeAttack : MonoBehaviour
{
    public AnimationClip powerAnim;
    public GameObject controls;
    public Animator anim;
    public GameObject attackPoint;
    int str;
    int matk;
    public Transform SkillPrefab;
    public AudioClip FireSound;

    public GameObject Hero;
    public GameObject Player;


    private bool allowAttack = true;

    // Use this for initialization
    void Start()
    {

    }
    void Update()
    {
        if (CFInput.GetButton("Fire1") || Input.GetKeyDown(KeyCode.J))
        {
            // GetButton stays true while the button is held, so only these two locks keep a held
            // button from firing every frame.
            if (allowAttack && Hero.GetComponent<AttackTriggerC>().Fireball == true)
            {
                GetComponent<Sprint>().OffSprint();
                Player.GetComponent<Animator>().speed = 1f;
                GetComponent<AttackTriggerC>().JoystickOnOff = "0";
                allowAttack = false;
                Hero.GetComponent<AttackTriggerC>().Fireball = false;
                StartCoroutine(ShootFireBall());

            }
        }
    }

    IEnumerator ShootFireBall()
    {
        if (powerAnim && anim)
        {
            anim.Play(powerAnim.name);
        }
        // play animation, wait until damage and then check conditions

        yield return new WaitForSeconds(0.5f);

        // The stats are read after the wait, so any change during the wind-up counts.
        str = this.GetComponent<StatusC>().addAtk;

        matk = this.GetComponent<StatusC>().addMatk;

        //if bullet having sound setting to play sound
        if (FireSound)
        {
            GetComponent<AudioSource>().PlayOneShot(FireSound);
        }
        //instantiate bullet with attack point
        Transform bulletShootout = Instantiate(SkillPrefab, attackPoint.transform.position, attackPoint.transform.rotation);
        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);
        // Invoke finds the method by its string name, so renaming allowattackFuncion would stop
        // the unlock without a compile error. The lock lasts 0.5 + 1 = 1.5 seconds.
        Invoke("allowattackFuncion", 1f);
    }

    void allowattackFuncion()
    {
        GetComponent<AttackTriggerC>().JoystickOnOff = "10";
        allowAttack = true;
        Hero.GetComponent<AttackTriggerC>().Fireball = true;
    }
}
