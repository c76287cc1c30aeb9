using UnityEngine;

public class RespawnEnemy : MonoBehaviour
{
    public GameObject[] Enemys;
    public GameObject[] SpwanPoints;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spawns only while levelno is exactly 10 and count is set; the same QuestManager must sit
        // on this GameObject.
        if (GetComponent<QuestManager>().levelno == 10 && GetComponent<QuestManager>().count == true)
        {
            GameObject enemy = Enemys[Random.Range(0, Enemys.Length)];
            Transform spawnPoint = SpwanPoints[Random.Range(0, SpwanPoints.Length)].transform;
            Vector3 position = spawnPoint.position;

            Instantiate(enemy, position, spawnPoint.rotation);
            // Clearing count limits each request to one enemy instead of one per frame.
            GetComponent<QuestManager>().count = false;
        }
    }
}
