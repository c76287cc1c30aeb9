/*
 * Fires a water shot when WaterShoot is held or J is pressed, gated by allowAttack. The coroutine
 * plays the power animation and zeroes the EasyJoystick speed on controls. After 2 s it spawns
 * SkillPrefab at the first attack point with the current stats. It then sets the joystick speed
 * back to (80, 16) and re-arms one second later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

public class ShootWater : MonoBehaviour
{   
    public AnimationClip powerAnim;
    public GameObject controls;
    private bool allowAttack = true;
    public Animator anim;

    /// <summary>
    /// Only element 0 is read, so the array needs at least one entry.
    /// </summary>
    public GameObject[] attackPoint;
    public Transform SkillPrefab;

    private int str; //加算される攻撃力
    private int matk;

    public AudioClip FireSound;



    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (CFInput.GetButton("WaterShoot") || Input.GetKeyDown(KeyCode.J))
        {
            if (allowAttack)
            {
                allowAttack = false;
                StartCoroutine(ShootWaterr());
            }
        }
    }

    IEnumerator ShootWaterr()
    {
        if (powerAnim && anim)
            anim.Play(powerAnim.name);
        // The speed stays zero for the whole 2 s wait and is only set back after the shot is
        // spawned.
        controls.GetComponent<EasyJoystick>().speed = new Vector2(0, 0);

        yield return new WaitForSeconds(2f);

        str = GetComponent<StatusC>().addAtk;
        matk = GetComponent<StatusC>().addMatk;
        if (FireSound) GetComponent<AudioSource>().PlayOneShot(FireSound);
        print("Water");

        Transform bulletShootout = Instantiate(SkillPrefab, attackPoint[0].transform.position, attackPoint[0].transform.rotation);
            bulletShootout.GetComponent<BulletStatusC>().Setting(str, matk, "Player", gameObject);
        controls.GetComponent<EasyJoystick>().speed = new Vector2(80, 16);
        Invoke("allowattackFuncion", 1f);
    }

    void allowattackFuncion()
    {
        allowAttack = true;
    }

}
