/*
 * Fires one of three flame skills from input. It plays the skill's animation, spawns its prefab at
 * attackPoint after half a second, then re-arms after a further 1.5 seconds. While a skill runs,
 * allowAttack and the hero's AttackTriggerC.Fireball flag are false and JoystickOnOff is "0";
 * allowattackFuncion restores all three. powerAnim and SkillPrefab share the skill index, so each
 * needs at least three entries.
 */
using UnityEngine;
using System.Collections;

public class FlameThrough : MonoBehaviour{

	public AnimationClip[] powerAnim;
	public	Animator anim;
	public	GameObject attackPoint;
	public	bool allowAttack=true;

	public Transform[] SkillPrefab;
	int str;                        
	int matk;                        
	public AudioClip FireSound;
	public GameObject Hero;
	public int Number;
	public GameObject Player;
	void Start () {
		GetComponent<AttackTriggerC>().JoystickOnOff="10";
	}

	void Update () {
		// The J key passes all three checks in the same frame, but this first branch clears
		// allowAttack, so J only ever starts skill 0.
		if(CFInput.GetButton("Fire2")||Input.GetKeyDown(KeyCode.J))
		{
			if(allowAttack==true)
			{
				if(Hero.GetComponent<AttackTriggerC>().Fireball==true)
				{
					allowAttack=false;
					GetComponent<Sprint>().OffSprint();
					Player.GetComponent<Animator>().speed=1;
					GetComponent<AttackTriggerC>().JoystickOnOff="0";
					Hero.GetComponent<AttackTriggerC>().Fireball=false;	
					StartCoroutine(Flame(0));
				}
			}
		}
		if(CFInput.GetButton("Fire3")||Input.GetKeyDown(KeyCode.J))
		{
			if(allowAttack==true)
			{
				if(Hero.GetComponent<AttackTriggerC>().Fireball==true)
				{
					allowAttack=false;
					GetComponent<Sprint>().OffSprint();
					Player.GetComponent<Animator>().speed=1;
					GetComponent<AttackTriggerC>().JoystickOnOff="0";
					Hero.GetComponent<AttackTriggerC>().Fireball=false;	
					StartCoroutine(Flame(1));
				}
			}
		}
		if(CFInput.GetButton("Fire4")||Input.GetKeyDown(KeyCode.J))
		{
			if(allowAttack==true)
			{
				if(Hero.GetComponent<AttackTriggerC>().Fireball==true)
				{
					allowAttack=false;
					GetComponent<Sprint>().OffSprint();
					Player.GetComponent<Animator>().speed=1;
					GetComponent<AttackTriggerC>().JoystickOnOff="0";
					Hero.GetComponent<AttackTriggerC>().Fireball=false;	
					StartCoroutine(Flame(2));
				}
			}
		}
	}

	IEnumerator Flame(int skill){
		anim.Play(powerAnim[skill].name);
		yield return new WaitForSeconds(0.5f);
		// Stats are read after the wind-up, so any change made during the delay is passed to the
		// bullet.
		str=GetComponent<StatusC>().addAtk;
		matk=GetComponent<StatusC>().addMatk;
		if(FireSound)
		{
			GetComponent<AudioSource>().PlayOneShot(FireSound);
		}
		Transform bulletShootout = Instantiate (SkillPrefab[skill],
		                                        attackPoint.transform.position,
		                                        attackPoint.transform.rotation
		                                        );
		bulletShootout.GetComponent<BulletStatusC>().Setting(str,matk,"Player",this.gameObject);
		// Called by name through Invoke, so renaming allowattackFuncion stops the skill from
		// re-arming.
		Invoke("allowattackFuncion",1.5f);
	}

	void allowattackFuncion() {
		GetComponent<AttackTriggerC>().JoystickOnOff="10";
		allowAttack=true;
		Hero.GetComponent<AttackTriggerC>().Fireball=true;
	}
}
