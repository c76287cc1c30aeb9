using UnityEngine;
using DG.Tweening;
using ConsoliDLL;

public class Chemical : MonoBehaviour
{
    public GameObject Object;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Object must carry an Animator, or reading enabled throws NullReferenceException.
    /// </summary>
    public void Execute()
    {
        Object.GetComponent<Animator>().enabled = true;
    }
}
