using UnityEngine;

/// <summary>
/// Knows the player objects, the racer and the HUD parts that QuestManager hides while a cut-scene
/// plays.
/// </summary>
public class dogsactive : MonoBehaviour {

	public GameObject[] players;
	public GameObject germanshepherds;
	public GameObject[] components;

	public GameObject getActivePlayer(){
		for (int i = 0; i < players.Length; i++) {
			if (players [i].activeSelf) {
				return players [i];
			}
		}
		return null;
	}

	public void disableComponents(){
		for (int i = 0; i < components.Length; i++) {
			components [i].SetActive (false);
		}
	}

	public void enableComponents(){
		for (int i = 0; i < components.Length; i++) {
			components [i].SetActive (true);
		}
	}
}
