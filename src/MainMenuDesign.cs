/*
 * Replays a menu cut scene six seconds after Start and every four seconds after that: two
 * animators get their celebration flags, then the jet snaps to JetPosition.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class MainMenuDesign : MonoBehaviour
{
	public GameObject[] Anim;
	public GameObject Jet;
	public GameObject JetPosition;
	public Transform Cube;
	
	void Start()
	{
		InvokeRepeating("Scene",6,4);
	}
	
	void Update () 
	{
	}
	
	void Scene()
	{
		StartCoroutine(CutScene());
	}
	
	IEnumerator CutScene()
	{
		Anim[0].GetComponent<Animator>().SetBool("Celeb1",true);
		Anim[1].GetComponent<Animator>().SetBool("Celeb2",true);
		// The two waits add up to 4 seconds, the same as the repeat interval, so each jet snap
		// lands as the next cycle begins.
		yield return new WaitForSeconds(2.2f);
		yield return new WaitForSeconds(1.8f);
		Jet.gameObject.transform.position=JetPosition.transform.position;
		Jet.gameObject.transform.rotation=JetPosition.transform.rotation;
	}
}
