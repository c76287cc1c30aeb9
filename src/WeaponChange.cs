/*
 * Toggles the character between a gun-in-hand and a swords-in-hand set of models when Fire1 is
 * pressed, and updates which TouchController zones are visible. Update flips GunAxe and starts a
 * coroutine that waits, plays the WeaponBack clip, waits again and then calls GunOn or AxeOn. Each
 * of those schedules allowattackFuncion, which re-enables toggling, so further presses are ignored
 * until the swap finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponChange : MonoBehaviour
{
	private QuestManager QuestM;
	public GameObject Cfpp;
	public bool GunAxe;
	public GameObject Hero;
	public Animator anim;
	/// <summary>
	/// Gates Update so that holding Fire1 starts one swap rather than one per frame.
	/// </summary>
	private bool allowAttack = true;

	public GameObject[] HandGun;

	public GameObject[] BackLSword;

	public GameObject[] BackRSword;

	public GameObject[] HandLSword;

	public GameObject[] HandRSword;

	public GameObject[] BackGun;

	public AnimationClip WeaponBack;

	private void Start()
	{
		this.QuestM = FindObjectOfType(typeof(QuestManager)) as QuestManager;
		this.GunAxe = false;
		// Indices 0 to 2 are used, so every model array needs at least three entries; the start
		// state matches AxeOn's model layout.
		for (int i = 0; i <= 2; i++)
		{
			this.HandGun[i].gameObject.SetActive(false);
			this.BackLSword[i].gameObject.SetActive(false);
			this.BackRSword[i].gameObject.SetActive(false);
			this.HandLSword[i].gameObject.SetActive(true);
			this.HandRSword[i].gameObject.SetActive(true);
			this.BackGun[i].gameObject.SetActive(true);
		}
	}

	public void GunOn()
	{
		for (int i = 0; i <= 2; i++)
		{
			this.HandGun[i].gameObject.SetActive(true);
			this.BackLSword[i].gameObject.SetActive(true);
			this.BackRSword[i].gameObject.SetActive(true);
			this.HandLSword[i].gameObject.SetActive(false);
			this.HandRSword[i].gameObject.SetActive(false);
			this.BackGun[i].gameObject.SetActive(false);
		}
		// Zones shown depend on QuestM.levelno: level 0 shows zone 6, level 1 adds 11, level 2
		// adds 1, and level 3 or higher adds 2.
		this.Cfpp.GetComponent<TouchController>().touchZones[3].Hide(true);
		if (this.QuestM.levelno == 0)
		{
			this.Cfpp.GetComponent<TouchController>().touchZones[6].Show(true);
		}
		if (this.QuestM.levelno == 1)
		{
			this.Cfpp.GetComponent<TouchController>().touchZones[6].Show(true);
			this.Cfpp.GetComponent<TouchController>().touchZones[11].Show(true);
		}
		if (this.QuestM.levelno == 2)
		{
			this.Cfpp.GetComponent<TouchController>().touchZones[1].Show(true);
			this.Cfpp.GetComponent<TouchController>().touchZones[11].Show(true);
			this.Cfpp.GetComponent<TouchController>().touchZones[6].Show(true);
		}
		if (this.QuestM.levelno >= 3)
		{
			this.Cfpp.GetComponent<TouchController>().touchZones[11].Show(true);
			this.Cfpp.GetComponent<TouchController>().touchZones[2].Show(true);
			this.Cfpp.GetComponent<TouchController>().touchZones[1].Show(true);
			this.Cfpp.GetComponent<TouchController>().touchZones[6].Show(true);
		}
		base.Invoke("allowattackFuncion", 0.5f);
	}

	public void AxeOn()
	{
		for (int i = 0; i <= 2; i++)
		{
			this.HandGun[i].gameObject.SetActive(false);
			this.BackLSword[i].gameObject.SetActive(false);
			this.BackRSword[i].gameObject.SetActive(false);
			this.HandLSword[i].gameObject.SetActive(true);
			this.HandRSword[i].gameObject.SetActive(true);
			this.BackGun[i].gameObject.SetActive(true);
		}
		// Hides every zone GunOn can show and brings back zone 3, which GunOn hides.
		this.Cfpp.GetComponent<TouchController>().touchZones[11].Hide(true);
		this.Cfpp.GetComponent<TouchController>().touchZones[3].Show(true);
		this.Cfpp.GetComponent<TouchController>().touchZones[2].Hide(true);
		this.Cfpp.GetComponent<TouchController>().touchZones[1].Hide(true);
		this.Cfpp.GetComponent<TouchController>().touchZones[6].Hide(true);
		base.Invoke("allowattackFuncion", 0.5f);
	}

	private IEnumerator GunFun()
	{
		// Together with the 0.5 s Invoke in GunOn, about 1.7 s pass from the press until
		// allowAttack is true again.
		yield return new WaitForSeconds(0.2f);
		this.anim.Play(this.WeaponBack.name);
		yield return new WaitForSeconds(1f);
		this.GunOn();
	}

	private IEnumerator AxeFun()
	{
		yield return new WaitForSeconds(0.2f);
		this.anim.Play(this.WeaponBack.name);
		yield return new WaitForSeconds(1f);
		this.AxeOn();
	}

	private void Update()
	{
		// A swap also needs the Hero's AttackTriggerC Fireball flag, which allowattackFuncion sets
		// back to true.
		if (CFInput.GetButton("Fire1") && this.allowAttack && this.Hero.GetComponent<AttackTriggerC>().Fireball)
		{
			print("ok");
			this.allowAttack = false;
			if (!this.GunAxe)
			{
				this.GunAxe = true;
				base.StartCoroutine(this.GunFun());
			}
			else
			{
				this.GunAxe = false;
				base.StartCoroutine(this.AxeFun());
			}
		}
	}

	private void allowattackFuncion()
	{
		// Writes JoystickOnOff on this object's AttackTriggerC, while Fireball is set on the
		// Hero's.
		base.GetComponent<AttackTriggerC>().JoystickOnOff = "10";
		this.allowAttack = true;
		this.Hero.GetComponent<AttackTriggerC>().Fireball = true;
	}
}
