/*
 * Performs a smash on Fire2 or J, gated like the fireball by allowAttack and the Hero's
 * AttackTriggerC.Fireball flag. The coroutine sets smash, plays the power animation, reads the
 * attack stats after 0.1 s and spawns SkillPrefab at attackPoint 0.4 s later. The sound and
 * SmashParticles play only if the CharacterController is grounded. After 0.6 s more it clears
 * smash, sets JoystickOnOff to "10" and restores both flags.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

using UnityEngine.UI;


public class SmashEffect : MonoBehaviour
{   
    public AnimationClip powerAnim;
    public GameObject controls;
    private bool allowAttack = true;
    public Animator anim;

    public GameObject attackPoint;
    public Transform SkillPrefab;

    private int str; //加算される攻撃力
    private int matk;

    public AudioClip FireSound;
    public GameObject Hero, Player;
    /// <summary>
    /// True from the start of the coroutine until the reset, about 1.1 s per smash.
    /// </summary>
    public bool smash;
    public Transform SmashParticles;

    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (CFInput.GetButton("Fire2") || Input.GetKeyDown(KeyCode.J))
        {
            // Reads the same Hero Fireball flag as PlayerFireBall, so while either attack runs on
            // that Hero the other is refused.
            if (allowAttack && Hero.GetComponent<AttackTriggerC>().Fireball == true)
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
        smash = true;

        if (powerAnim && anim)
            anim.Play(powerAnim.name);

        yield return new WaitForSeconds(0.1f);

        str = GetComponent<StatusC>().addAtk;
        matk = GetComponent<StatusC>().addMatk;

        yield return new WaitForSeconds(0.4f);

        Transform bulletShootout = Instantiate(SkillPrefab, attackPoint.transform.position, attackPoint.transform.rotation);
        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);

        if (GetComponent<CharacterController>().isGrounded)
        {
            if (FireSound) GetComponent<AudioSource>().PlayOneShot(FireSound);
            Transform SmashAll = Instantiate(SmashParticles, transform.position - new Vector3(0, 0, 0), transform.rotation);
        }

        Invoke("allowattackFuncion", 0.6f);
    }

    void allowattackFuncion()
    {
        smash = false;
        GetComponent<AttackTriggerC>().JoystickOnOff = "10";
        allowAttack = true;
        Hero.GetComponent<AttackTriggerC>().Fireball = true;
        
    }


}
