/*
 * Turns a single touch on Android or iOS, or a left click in the Windows or macOS editor, into a
 * ray from Camera.main and acts on the collider it hits. Other platforms get no input here. Hits
 * on the "Door"-tagged collider named "MainDoor" enable its Animator. The second such hit starts
 * the hero through ClassSelectionCutScene on the same object. A "LevelSelection" hit opens
 * ClassSelectionPanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouchClassSelection : MonoBehaviour
{
    int MainDoor;
    public GameObject ClassSelectionPanel;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        //  Checking RunTime Platform

            // TOUCH SUPPORT
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Only a lone touch in its Began phase counts, so a held finger or a two-finger touch
            // does nothing.
            if (Input.touchCount > 0 && Input.touchCount < 2)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    checkTouch(Input.GetTouch(0).position);
                }
            }
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            if (Input.GetMouseButtonDown(0))
            {
                checkTouch(Input.mousePosition);
            }
        }
    }

    void checkTouch(Vector3 pos)
    {
        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.tag == "Door")
            {
                if (hit.collider.name == "MainDoor")
                {
                    MainDoor++;
                    if (hit.collider.GetComponent<Animator>())
                    {
                        hit.collider.GetComponent<Animator>().enabled = true;
                    }
                }
                // At 2 the door is retagged "Untagged", so later clicks fail the "Door" check and
                // the hero start runs only once.
                if(MainDoor == 2)
                {
                    hit.collider.tag = "Untagged";
                    GetComponent<ClassSelectionCutScene>().DoorInstruction.gameObject.SetActive(false);
                    GetComponent<ClassSelectionCutScene>().Hero.GetComponent<MoveNext>().moving = true;
                    GetComponent<ClassSelectionCutScene>().HeroAnim.GetComponent<Animator>().SetBool("run",true);
                }
                print("ok");
            }
            if(hit.collider.tag == "LevelSelection")
            {
                GetComponent<ClassSelectionCutScene>().ClassInstruction.gameObject.SetActive(false);
                ClassSelectionPanel.gameObject.SetActive(true);
                
            }
        }
    }
}
