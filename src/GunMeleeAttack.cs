/*
 * Spawns a single skill prefab from attackPoint when Fire5 or J is pressed. It locks and releases
 * the same way as the flame skills: allowAttack, the hero's Fireball flag and JoystickOnOff are
 * cleared on firing, and allowattackFuncion restores them one second after the shot.
 */
using UnityEngine;
using System.Collections;

public class GunMeleeAttack : MonoBehaviour{

	public	AnimationClip powerAnim;
	public	GameObject controls;
	public	Animator anim;
	public	GameObject attackPoint;
	bool allowAttack=true;

	public Transform SkillPrefab;
	int str;                        
	int matk;                       
	public AudioClip FireSound;
	public GameObject Hero;
	public GameObject Player;
	void Start () {
	}

	void Update () {
		if(CFInput.GetButton("Fire5")||Input.GetKeyDown(KeyCode.J))
		{

			if(allowAttack==true)
			{
				if(Hero.GetComponent<AttackTriggerC>().Fireball==true)
				{
					GetComponent<AttackTriggerC>().JoystickOnOff="0";
					allowAttack=false;
					Hero.GetComponent<AttackTriggerC>().Fireball=false;	
					StartCoroutine(ShootFireBall());
				}
			}
		}
	}

	IEnumerator ShootFireBall() {
		// The animation is optional; a missing clip or animator only skips it.
		if(powerAnim&&anim)
		{
			anim.Play(powerAnim.name);
		}
		// The wind-up is only 0.1 seconds, so the prefab appears almost at once.
		yield return new WaitForSeconds(0.1f);
		str=GetComponent<StatusC>().addAtk;
		matk=GetComponent<StatusC>().addMatk;
		if(FireSound)
		{
			GetComponent<AudioSource>().PlayOneShot(FireSound);
		}
		Transform bulletShootout = Instantiate (SkillPrefab,
		                                        attackPoint.transform.position,
		                                        attackPoint.transform.rotation
		                                        );
		bulletShootout.GetComponent<BulletStatusC>().Setting(str,matk,"Player",this.gameObject);
		Invoke("allowattackFuncion",1f);
	}
	
	void allowattackFuncion() {
		GetComponent<AttackTriggerC>().JoystickOnOff="10";
		allowAttack=true;
		Hero.GetComponent<AttackTriggerC>().Fireball=true;
	}
}
