/*
 * Menu scene camera and model driver: the camera circles the player each frame, and Attack plays a
 * power animation on six models together.
 */
using UnityEngine;

public class MianMenuCameraScript : MonoBehaviour
{
    public Transform cam;
    public GameObject player;
    public GameObject[] bikes;
    int count;

    public string[] playerSelectAnimName;

    public Transform[] AttackPoint;
    public Transform[] AttackPrefab;

    public GameObject[] Models;
    public string[] PowerAnim;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // 20 degrees per second around world up through the player, so a full circle takes 360 /
        // 20 = 18 seconds at any frame rate.
        cam.transform.RotateAround(player.transform.position, Vector3.up, 20 * Time.deltaTime);
       
    }

    void Attack()
    {
        // Needs six Models, each with an Animator, paired by index with six PowerAnim names.
        Models[0].GetComponent<Animator>().Play(PowerAnim[0]);
        Models[1].GetComponent<Animator>().Play(PowerAnim[1]);
        Models[2].GetComponent<Animator>().Play(PowerAnim[2]);
        Models[3].GetComponent<Animator>().Play(PowerAnim[3]);
        Models[4].GetComponent<Animator>().Play(PowerAnim[4]);
        Models[5].GetComponent<Animator>().Play(PowerAnim[5]);

        
    }
}
