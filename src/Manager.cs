/*
 * Holds only an inspector reference to the gameManager object.
 */
using UnityEngine;



public class Manager : MonoBehaviour {

    public GameObject gameManager;

}
