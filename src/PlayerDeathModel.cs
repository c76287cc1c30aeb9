/*
 * Hides every model, then shows only the one at index gameplay.count.
 */
using UnityEngine;

public class PlayerDeathModel : MonoBehaviour
{
	public GameObject[] models;

	private void Start()
	{
		for (int i = 0; i < this.models.Length; i++)
		{
			this.models[i].SetActive(false);
		}
		this.models[gameplay.count].SetActive(true);
	}
}
