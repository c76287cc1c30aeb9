using UnityEngine;
using System.Collections;

/// <summary>
/// On the cut-scene camera: it is switched on for the length of a quest's cut-scene.
/// </summary>
public class CutsceneManager : MonoBehaviour {

	public void StartCutscene(int questId, float sceneTime){
		print ("Cutscene " + questId);
		gameObject.SetActive (true);
		StartCoroutine (EndCutscene (sceneTime));
	}

	private IEnumerator EndCutscene(float sceneTime){
		yield return new WaitForSeconds (sceneTime);
		gameObject.SetActive (false);
	}
}
