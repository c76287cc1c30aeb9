/*
 * Execute activates every object in EnableObjects and then deactivates every one in
 * DisableObjects; disabling runs second, so an object in both lists ends up inactive.
 */
using UnityEngine;

public class EnableDisableObjects : MonoBehaviour
{
    public GameObject[] EnableObjects;
    public GameObject[] DisableObjects;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Execute()
    {
        for (int i = 0; i < EnableObjects.Length; i++)
        {
            EnableObjects[i].gameObject.SetActive(true);
        }

        for (int j = 0; j < DisableObjects.Length; j++)
        {
            DisableObjects[j].gameObject.SetActive(false);
        }
    }
}
