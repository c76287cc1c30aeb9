/*
 * Shrinks the Hero and grows it back. Fire10 starts SizeLow and Fire11 starts SizeNormal; each
 * raises a flag for 0.3 s while Update steps localScale by 0.1 per axis every frame. Afterwards it
 * snaps to a final scale, sets the VehicleCamera framing and swaps which of touch zones 8 and 9 is
 * shown. Start shows zone 8 only when mainmenu.choice is 0.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq.Expressions;
using System.Collections;

public class Shrink : MonoBehaviour {
  
    public GameObject Hero;
    public GameObject MainCam;
    public bool Sizinglow;
    public bool SizingNormal;
    public GameObject Cfpp;
	// Use this for initialization
	void Start () {
        Sizinglow = false;
        SizingNormal = false;

        if(mainmenu.choice == 0)
        {
            Cfpp.GetComponent<TouchController>().touchZones[8].Show(true);
            Cfpp.GetComponent<TouchController>().touchZones[9].Hide(true);
        }
        else
        {
            Cfpp.GetComponent<TouchController>().touchZones[8].Hide(true);
            Cfpp.GetComponent<TouchController>().touchZones[9].Hide(true);
        }
    }


    void Update()
    {
        // J satisfies both checks, so one J press starts both coroutines in the same frame.
        if (CFInput.GetButtonDown ("Fire10") ||Input.GetKeyDown (KeyCode.J))
        {
            StartCoroutine(SizeLow());
        }

        if (CFInput.GetButtonDown("Fire11") || Input.GetKeyDown(KeyCode.J))
        {
            StartCoroutine(SizeNormal());
        }

        if (Sizinglow == true)
        {
            // The step is per frame: at 60 fps the 0.3 s covers about 18 frames, about 1.8 units
            // per axis, before the coroutine snaps the scale.
            Hero.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
        }

        if (SizingNormal == true)
        {
            Hero.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
        }
    }

   

        IEnumerator SizeLow()
        {
            Sizinglow = true;
            yield return new WaitForSeconds(0.3f);
            Sizinglow = false;

            // Small form ends at scale 3 with camera distance 4, height 1 and angle 10. SizeNormal
            // restores about 9.63 with 8.5, 3.5 and 20.
            Hero.transform.localScale = new Vector3(3f, 3f, 3f);
            MainCam.GetComponent<VehicleCamera>().distance = 4f;
            MainCam.GetComponent<VehicleCamera>().height = 1f;
            MainCam.GetComponent<VehicleCamera>().Angle = 10f;

        Cfpp.GetComponent<TouchController>().touchZones[8].Hide(true);
        Cfpp.GetComponent<TouchController>().touchZones[9].Show(true);
    }

        IEnumerator SizeNormal()
            {
            SizingNormal = true;
            yield return new WaitForSeconds(0.3f);
            SizingNormal = false;

            Hero.transform.localScale = new Vector3(9.634594f, 9.634594f, 9.634594f);
            MainCam.GetComponent<VehicleCamera>().distance = 8.5f;
            MainCam.GetComponent<VehicleCamera>().height = 3.5f;
            MainCam.GetComponent<VehicleCamera>().Angle = 20f;

        Cfpp.GetComponent<TouchController>().touchZones[8].Show(true);
        Cfpp.GetComponent<TouchController>().touchZones[9].Hide(true);
    }

}
