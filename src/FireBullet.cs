/*
 * Declares a component whose Start and Update methods have empty bodies.
 */
using UnityEngine;

public class FireBullet : MonoBehaviour
{
	
	void Start () 
	{
	}

	void Update ()
	{
	}
}
