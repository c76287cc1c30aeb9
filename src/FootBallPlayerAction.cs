/*
 * Plays the Animator's Up state for five seconds whenever the linked ball reports bKicked, then
 * clears it and sets Allow back to true.
 */
using UnityEngine;
using System.Collections;

public class FootBallPlayerAction : MonoBehaviour {

	public GameObject Football;
	public bool Allow=true;
	
	void Update () {
		if(Football.GetComponent<BallKick>().bKicked){
			FootballerAction();
		}

	}

	void FootballerAction(){
		Allow=false;
		StartCoroutine(Action());
	}

	IEnumerator Action(){
		GetComponent<Animator>().SetBool("Up",true);
		yield return new WaitForSeconds(5);
		GetComponent<Animator>().SetBool("Up",false);
		Allow=true;
	}
}
