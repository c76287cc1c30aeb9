/*
 * Single projectile skill on Fire12 or J with a long wind-up. Update starts ShootFireBall only
 * when both allowAttack and the Hero's shared Fireball flag are set, clearing them and setting
 * JoystickOnOff to "0"; allowattackFuncion reverses all three.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playerattackEffect : MonoBehaviour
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
    bool allowAttack = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (CFInput.GetButton("Fire12") || Input.GetKeyDown(KeyCode.J))
        {



            // Input is tested every frame, but this gate limits it to one attack per cycle even
            // while the button stays held.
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
        if (powerAnim && anim)
        {
            anim.Play(powerAnim.name);

        }
        // The 0.7 s wait lets powerAnim play before the projectile appears; stats are read
        // afterwards, so they reflect any change made during it.
        yield return new WaitForSeconds(.7f);

        str = GetComponent<StatusC>().addAtk;
        matk = GetComponent<StatusC>().addMatk;



        if (FireSound)
        {
            GetComponent<AudioSource>().PlayOneShot(FireSound);
        }

        Transform bulletShootout = Instantiate(SkillPrefab, attackPoint.transform.position, attackPoint.transform.rotation);

        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);

        // Timeline: animation at 0, projectile at 0.7 s, attacks allowed again at about 2.2 s.
        Invoke("allowattackFuncion", 1.5f);


    }

    void allowattackFuncion()
    {
        GetComponent<AttackTriggerC>().JoystickOnOff = "10";
        allowAttack = true;
        Hero.GetComponent<AttackTriggerC>().Fireball = true;
    }
}
