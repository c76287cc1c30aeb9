/*
 * Holds a GameObject array, and ExecuteInEditMode also runs the component in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DrawLine : MonoBehaviour
{

    public GameObject[] GameObjects;
	
}
