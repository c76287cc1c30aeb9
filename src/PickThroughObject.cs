/*
 * Handles one ranged skill on the player and hides Car-tagged objects it touches. Fire1 or J
 * starts ShootFireBall only while both the local allowAttack flag and the Hero's Fireball flag are
 * set. Both are cleared at once, the shot is spawned after a short animation lead-in, and
 * allowattackFuncion restores them a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PickThroughObject : MonoBehaviour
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

    void OnTriggerEnter(Collider other)
    {
       
        if (other.gameObject.CompareTag("Car"))

        {

            other.gameObject.SetActive(false);

        }
    }

    void Throughfunction()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (CFInput.GetButton("Fire1") || Input.GetKeyDown(KeyCode.J))
        {



            // Other attack scripts whose Hero is the same object also test this Fireball flag, so
            // clearing it blocks them too until allowattackFuncion sets it again.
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
        yield return new WaitForSeconds(.1f);

        str = GetComponent<StatusC>().addAtk;
        matk = GetComponent<StatusC>().addMatk;



        if (FireSound)
        {
            GetComponent<AudioSource>().PlayOneShot(FireSound);
        }

        Transform bulletShootout = Instantiate(SkillPrefab, attackPoint.transform.position, attackPoint.transform.rotation);

        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);

        // Timing: animation at 0, projectile at 0.1 s, attacks allowed again at about 1.1 s after
        // the press.
        Invoke("allowattackFuncion", 1f);


    }

    void allowattackFuncion()
    {
        GetComponent<AttackTriggerC>().JoystickOnOff = "10";
        allowAttack = true;
        Hero.GetComponent<AttackTriggerC>().Fireball = true;
    }
}
