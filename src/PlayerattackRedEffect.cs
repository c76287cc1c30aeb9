/*
 * Two-stage projectile skill on Fire13 or J, gated like the other attack scripts by the local
 * allowAttack flag and the Hero's shared Fireball flag. ShootFireBall spawns SkillPrefab after 0.1
 * s, plays powerAnim, and spawns SkillPrefab2 1.5 s later. It then schedules allowattackFuncion to
 * restore the flags and JoystickOnOff.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class PlayerattackRedEffect : MonoBehaviour
{
    public AnimationClip powerAnim;
    public GameObject controls;
    public Animator anim;
    public GameObject attackPoint;
    public Transform SkillPrefab;
    public Transform SkillPrefab2;
    int str, matk;
    public AudioClip FireSound;
    public GameObject Hero;
    public GameObject Player;
    bool allowAttack = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (CFInput.GetButton("Fire13") || Input.GetKeyDown(KeyCode.J))
        {



            if (allowAttack && Hero.GetComponent<AttackTriggerC>().Fireball)
            {


                GetComponent<AttackTriggerC>().JoystickOnOff = "0";
                allowAttack = false;
                Hero.GetComponent<AttackTriggerC>().Fireball = false;

                StartCoroutine(ShootFireBall());
                
            }

        }
    }

    IEnumerator ShootFireBall()
    {

        yield return new WaitForSeconds(.1f);
        // Stats are read once here and reused for the second projectile, so a stat change during
        // the 1.5 s wait does not reach the second shot.
        str = GetComponent<StatusC>().addAtk;
        matk = GetComponent<StatusC>().addMatk;

        Transform bulletShootout = Instantiate(SkillPrefab, attackPoint.transform.position, attackPoint.transform.rotation);
        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);

        if (powerAnim && anim)
        {
            anim.Play(powerAnim.name);

        }
        yield return new WaitForSeconds(1.5f);

        // Spawned from attackPoint's pose at this moment, which differs from the first shot's if
        // the player has moved or turned.
        Transform bulletShootout2 = Instantiate(SkillPrefab2, attackPoint.transform.position, attackPoint.transform.rotation);
        bulletShootout2.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);

        // Timeline: first shot at 0.1 s, second at 1.6 s, attacks allowed again at about 3.1 s.
        Invoke("allowattackFuncion", 1.5f);


    }

    void allowattackFuncion()
    {
        GetComponent<AttackTriggerC>().JoystickOnOff = "10";
        allowAttack = true;
        Hero.GetComponent<AttackTriggerC>().Fireball = true;
    }
}
