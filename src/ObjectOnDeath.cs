using UnityEngine;

public class ObjectOnDeath : MonoBehaviour
{
    public Transform Object;
    // Start is called before the first frame update
    void Start()
    {
        // Spawns the object once, 2 units above this one.
        Instantiate(Object, this.gameObject.transform.position + new Vector3(0f, 2f,0f) , this.gameObject.transform.rotation);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
