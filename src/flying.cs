/*
 * Toggles flight for the active player returned by dogsactive. flyingin switches the attack
 * points, weapon, touch zone, buttons and animator layer to flight mode, turns off CharacterMotorC
 * and its gravity, and lifts the player. Update then moves the CharacterController up or down at
 * 10 units per second while ups or dows holds its flag. Landing is automatic: once the controller
 * reports grounded during flight, Update calls flyingout, which restores ground mode and a gravity
 * of 30.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class flying : MonoBehaviour {

	public Image btn_flyin;
	public Image btn_flyout;
	public GameObject btn_up;
	public GameObject btn_down;

	public bool up;
	public bool down;
	public bool flying_status;

	public GameObject Questmanager;

	public bool Flying;

	public GameObject Hero;
	public GameObject AttackPointGround;
	public GameObject AttackPointFly;
	float pos_y;
	public GameObject Cameraobj;

	public GameObject Cfpp;
	// Use this for initialization
	void Start () {
		down = false;
		up = false;
		flying_status = false;
		btn_up.SetActive(false);
		btn_down.SetActive(false);
		btn_flyin.gameObject.SetActive(false);
		btn_flyout.gameObject.SetActive(false);
		Flying=false;

	}
	
	// Update is called once per frame
	void Update () {
	
		if(up == true)
		{
			// Time.deltaTime keeps the speed independent of frame rate: at 60 fps each frame moves
			// about 0.167 units.
			Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterController>().Move(Vector3.up * Time.deltaTime * 10);
		}
		if(down == true)
		{
			Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterController>().Move(Vector3.down * Time.deltaTime * 10);
		}
		// isGrounded reflects the last Move call, so while neither flag is set it keeps its
		// previous value until the player moves again.
		if(Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterController>().isGrounded == true &&	flying_status == true)
		{
			flyingout();
			print("grounded");
		}
	}

	public void flyingin()
	{
		FlyAttackpoint();
		Cfpp.gameObject.SetActive(true);
		Cfpp.GetComponent<TouchController>().touchZones[0].Hide(true);
		GetComponent<WeaponChange>().GunOn();
		GetComponent<WeaponChange>().GunAxe=true;
		Flying=true;
		flying_status = true;
		up = false;
		down = false;
		btn_up.SetActive(true);
		btn_down.SetActive(true);
		btn_flyout.gameObject.SetActive(true);
		btn_flyin.gameObject.SetActive(false);
		// Layer 1 of the model's animator is fully weighted in flight, and flyingout sets it back
		// to zero.
		Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetLayerWeight(1,1);
		Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterMotorC>().movement.gravity=0;
		// With the motor disabled, only the up and down flags move the controller.
		Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterMotorC>().enabled=false;
		// The one-unit lift leaves the controller ungrounded; without it, the next Update could
		// still see the ground from the last grounded move and end the flight at once.
		Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterController>().Move(Vector3.up	);
	}

	public void flyingout()
	{
		GroundAttackPoint();
		Cfpp.GetComponent<TouchController>().touchZones[0].Show(true);
		GetComponent<WeaponChange>().AxeOn();
		GetComponent<WeaponChange>().GunAxe=false;
		// The camera is switched off here and back on 0.1 seconds later by Cameraon.
		Cameraobj.GetComponent<VehicleCamera>().enabled=false;
		StartCoroutine(Cameraon());
		Cfpp.gameObject.SetActive(true);
		Flying=false;
		flying_status = false;
		up = false;
		down = false;
		btn_up.SetActive(false);
		btn_down.SetActive(false);
		btn_flyout.gameObject.SetActive(false);
		btn_flyin.gameObject.SetActive(true);
		Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetLayerWeight(1,0);
		Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterMotorC>().movement.gravity=30;
		Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterMotorC>().enabled=true;
	}

	IEnumerator Cameraon()
	{
		yield return new WaitForSeconds(0.1f);
		Cameraobj.GetComponent<VehicleCamera>().enabled=true;
	}
	public void ups()
	{
		down = false;
		up = true;
	}
	public void dows()
	{
		up = false;
		down = true;
	}
	public void stop()
	{
		up = false;
		down = false;
		pos_y = Questmanager.GetComponent<dogsactive>().getActivePlayer().transform.position.y;
	}

	void FlyAttackpoint()
	{
		GetComponent<BowArrowAttack>().attackPoint=AttackPointFly;
		GetComponent<AttackTriggerC>().attackPoint=AttackPointFly.transform;
	}
	
	void GroundAttackPoint()
	{
		GetComponent<BowArrowAttack>().attackPoint=AttackPointGround;
		GetComponent<AttackTriggerC>().attackPoint=AttackPointGround.transform;
	}
}
