using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// After Time seconds it reports a miss to Exercise and hides its own object, unless something else
/// stops it first.
/// </summary>
public class OffObjects : MonoBehaviour
{
    QuestManager QuestM;
    public float Time = 3f;
    // Start is called before the first frame update
    void Start()
    {
        // This assumes exactly one QuestManager in the scene, and that it also carries an Exercise
        // component.
        QuestM = FindObjectOfType(typeof(QuestManager)) as QuestManager;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Calling this again starts another timer, and each timer reports its own miss.
    /// </summary>
    public void OffObject()
    {
        StartCoroutine(Objects());
    }

    IEnumerator Objects()
    {
        yield return new WaitForSeconds(Time);
        QuestM.GetComponent<Exercise>().Missed();
        gameObject.SetActive(false);
        this.enabled = false;
    }
}
