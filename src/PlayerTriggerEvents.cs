using UnityEngine;

/// <summary>
/// On the game manager: told by CarControl when a car reaches the SuccessDestination.
/// </summary>
public class PlayerTriggerEvents : MonoBehaviour {

	public void carOnReachDestination(GameObject car){
		print (car.name + " reached the destination");
		GetComponent<QuestManager> ().reached ("SuccessDestination");
	}
}
