/*
 * Casts a fireball when Fire6 is held or J is pressed. A cast needs both the local allowAttack
 * flag and the Hero's AttackTriggerC.Fireball flag, and clears both. The coroutine plays the power
 * animation, waits 0.7 s, then spawns SkillPrefab at attackPoint with the current StatusC attack
 * values. After another 1.5 s both flags are restored. JoystickOnOff on this object is "0" while
 * casting and "10" afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

public class PlayerFireBall : MonoBehaviour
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

    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (CFInput.GetButton("Fire6") || Input.GetKeyDown(KeyCode.J))
        {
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
        if (powerAnim && anim)
            anim.Play(powerAnim.name);

        yield return new WaitForSeconds(0.7f);

        str = GetComponent<StatusC>().addAtk;
        matk = GetComponent<StatusC>().addMatk;
        if (FireSound) GetComponent<AudioSource>().PlayOneShot(FireSound);
        Transform bulletShootout = Instantiate(SkillPrefab, attackPoint.transform.position, attackPoint.transform.rotation);
        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);

        // One full cycle takes about 2.2 s: 0.7 s of wind-up plus 1.5 s before the flags let
        // another cast through.
        Invoke("allowattackFuncion", 1.5f);
    }

    void allowattackFuncion()
    {
        GetComponent<AttackTriggerC>().JoystickOnOff = "10";
        allowAttack = true;
        Hero.GetComponent<AttackTriggerC>().Fireball = true;
    }

}
