/*
 * Area attack on the Fire3 button or the J key. It takes the same Hero Fireball lock as the other
 * attack scripts and plays the power clip. After one second it spawns ground and surrounding
 * particles at the character and SkillPrefab at CenterattackPoint, then releases the lock one
 * second later. Unlike AxeAttack it leaves JoystickOnOff and sprint untouched.
 */
using UnityEngine;
using System.Collections;

public class AxePower : MonoBehaviour
{
    public AnimationClip powerAnim;
    public GameObject controls;
    public Animator anim;
    public GameObject CenterattackPoint;
    public Transform SkillPrefab;

    int str;
    int matk;
    public AudioClip FireSound;

    public GameObject GroundParticles;
    public GameObject AroundParticle;

    public GameObject Hero;

    private bool allowAttack = true;

    // Use this for initialization
    void Start()
    {

    }
    void Update()
    {
        if (CFInput.GetButton("Fire3") || Input.GetKeyDown(KeyCode.J))
        {
            if (allowAttack && Hero.GetComponent<AttackTriggerC>().Fireball == true)
            {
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

        yield return new WaitForSeconds(1f);

        // The stats are read after the one-second wait, so any change during the wind-up counts.
        str = this.GetComponent<StatusC>().addAtk;

        matk = this.GetComponent<StatusC>().addMatk;

        // This zero speed and the later restore to 80 by 10 both run in the same frame, with no
        // yield between them, so 80 by 10 is what the joystick holds afterwards.
        controls.GetComponent<EasyJoystick>().speed = new Vector2(0, 0);

        //if bullet having sound setting to play sound
        if (FireSound)
        {
            GetComponent<AudioSource>().PlayOneShot(FireSound);
        }
        // Both particle prefabs spawn at the character's own position and rotation, not at
        // CenterattackPoint.
        Instantiate(GroundParticles, transform.position, transform.rotation);

        Instantiate(AroundParticle, transform.position, transform.rotation);

        //instantiate bullet with attack point
        Transform bulletShootout = Instantiate(SkillPrefab, CenterattackPoint.transform.position, CenterattackPoint.transform.rotation);
        bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);
        controls.GetComponent<EasyJoystick>().speed = new Vector2(80, 10);
        // Each use locks attacks for 1 + 1 = 2 seconds.
        Invoke("allowattackFuncion", 1f);
    }

    void allowattackFuncion()
    {
        allowAttack = true;
        Hero.GetComponent<AttackTriggerC>().Fireball = true;
    }
}
