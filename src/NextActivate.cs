/*
 * Holds two Transform references set in the Inspector and has no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextActivate : MonoBehaviour
{
    public Transform Target;
    public Transform LookAtObject;
}
