using UnityEngine;

/// <summary>
/// The Loading scene goes on to the scene stored in "Scene", the main scene when none is stored.
/// </summary>
public class Loading : MonoBehaviour {

	void Start () {
		Application.LoadLevel (PlayerPrefs.GetString ("Scene", "MainScene"));
	}
}
