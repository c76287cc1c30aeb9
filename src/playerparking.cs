/*
 * Turns the car into the robot: switchrobo starts changetorobo, which freezes this rigidbody and
 * spawns particlers at target, then after 1.5 s hides car, shows robo, unfreezes the body and sets
 * use2.
 */
using System.Collections;
using UnityEngine;

public class playerparking : MonoBehaviour
{
	public bool okr;

	public GameObject car;

	public GameObject robo;

	public Animator animController;

	public GameObject target;

	public GameObject particlers;

	public bool use1;

	public bool use2;

	private void Start()
	{
		this.okr = false;
		this.use1 = false;
	}

	private void Update()
	{
	}

	/// <summary>
	/// After 1.5 s, clears the animator's attack bool and use1.
	/// </summary>
	private IEnumerator endattack()
	{
		yield return new WaitForSeconds(1.5f);
		this.animController.SetBool("attack", false);
		this.use1 = false;
	}

	private IEnumerator changetorobo()
	{
		// Freezing all constraints keeps the body still while the particles play.
		base.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		Instantiate(this.particlers, this.target.transform.position, this.target.transform.rotation);
		yield return new WaitForSeconds(1.5f);
		this.car.SetActive(false);
		this.robo.SetActive(true);
		base.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		this.use1 = false;
		this.use2 = true;
	}

	public void switchcar()
	{
	}

	public void switchrobo()
	{
		base.StartCoroutine(this.changetorobo());
	}

	private void OnCollisionEnter(Collision collision)
	{
	}
}
