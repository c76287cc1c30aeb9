/*
 * Switches the player between on-foot and in-vehicle control, and handles the pickup buttons.
 * EnterVehicle and ExitVehicle mirror each other: each flips PlayerinVehicle, swaps the joystick
 * and vehicle UI, retargets the minimap and camera, and toggles the hero object and the vehicle's
 * map marker. The vehicle is always read from the hero's PlayerToVehicle component, so its Vehicle
 * must be set before either call. The button handlers play the pickup sound and report the
 * picked-up object to the QuestManager found at Start.
 */
using UnityEngine;

public class EnterExitVehicle : MonoBehaviour {

	public Transform Hero;
	public Transform Vehicle;
	public GameObject MainCam;
	public GameObject EnterVehicleButton;
	public GameObject ExitVehicleButton;
	public GameObject MiniMap;
	public GameObject Park;
	public GameObject Park2;
	public GameObject Park3;
	[HideInInspector]
	public bool Keyb;
	public GameObject Joystick;
	public GameObject RccCanvas;
	public bool PlayerinVehicle;
	QuestManager QuestM;
	public AudioClip PickupSound;
	void Start()
	{
		Keyb=false;
		PlayerinVehicle=false;
		// Looked up once here, so a QuestManager must exist in the scene when Start runs;
		// KeyButton and Hand2Button report to it.
		QuestM=FindObjectOfType(typeof(QuestManager)) as QuestManager;
	}

	void Update()
	{
		if(Hero.GetComponent<PlayerToVehicle>().Vehicle&&PlayerinVehicle==true)
		{
		}
	}

	public void EnterVehicle()
	{
		PlayerinVehicle=true;
		Joystick.gameObject.SetActive(false);
		RccCanvas.gameObject.SetActive(true);
		MiniMap.GetComponent<MapCanvasController>().playerTransform=Hero.GetComponent<PlayerToVehicle>().Vehicle.transform;
		// The GetComponent calls on Hero below still work after it is deactivated here.
		Hero.gameObject.SetActive(false);
		if(Hero.GetComponent<PlayerToVehicle>().Vehicle.GetComponent<MapMarker>())
		{
			Hero.GetComponent<PlayerToVehicle>().Vehicle.GetComponent<MapMarker>().isActive=false;
		}
		// Only these two vehicle names turn on the park markers, and each Park object is checked
		// first because any of them may be unassigned.
		if(Hero.GetComponent<PlayerToVehicle>().VehicleName=="Hybrid_1A"||Hero.GetComponent<PlayerToVehicle>().VehicleName=="PickUp_2A")
		{
			if(Park)
			{
				Park.GetComponent<MapMarker>().isActive=true;
			}
			if(Park2)
			{
				Park2.GetComponent<MapMarker>().isActive=true;
			}
			if(Park3)
			{
				Park3.GetComponent<MapMarker>().isActive=true;
			}
		}
		MainCam.GetComponent<VehicleCamera>().target=Hero.GetComponent<PlayerToVehicle>().Vehicle.transform;
		MainCam.GetComponent<VehicleCamera>().distance=11f;
		MainCam.GetComponent<VehicleCamera>().height=3;
		EnterVehicleButton.gameObject.SetActive(false);
	}

	public void ExitVehicle()
	{
		PlayerinVehicle=false;
		RccCanvas.gameObject.SetActive(false);
		Joystick.gameObject.SetActive(true);
		MiniMap.GetComponent<MapCanvasController>().playerTransform=Hero.transform;
		Hero.gameObject.SetActive(true);
		if(Hero.GetComponent<PlayerToVehicle>().Vehicle.GetComponent<MapMarker>())
		{
			Hero.GetComponent<PlayerToVehicle>().Vehicle.GetComponent<MapMarker>().isActive=true;
		}
		// The offset uses world axes, not the vehicle's facing: a vehicle at (10,0,5) puts the
		// hero at (17,1,5).
		Hero.transform.position=Hero.GetComponent<PlayerToVehicle>().Vehicle.transform.position+new Vector3 (7,1,0);
		MainCam.GetComponent<VehicleCamera>().distance=7f;
		MainCam.GetComponent<VehicleCamera>().height=3.5f;
		MainCam.GetComponent<VehicleCamera>().target=Hero;
		ExitVehicleButton.gameObject.SetActive(false);
	}

	public void KeyButton()
	{
		if(PickupSound)
		{
			GetComponent<AudioSource>().PlayOneShot(PickupSound);
		}
		Hero.GetComponent<PlayerToVehicle>().KeyButton.gameObject.SetActive(false);
		print(Hero.GetComponent<PlayerToVehicle>().Lock);
		QuestM.targetKilled(Hero.GetComponent<PlayerToVehicle>().Lock);
	}
	public void HandButton()
	{
		if(PickupSound)
		{
			GetComponent<AudioSource>().PlayOneShot(PickupSound);
		}
		// gameplay.count picks which in-hand key becomes visible.
		Hero.GetComponent<PlayerToVehicle>().Keyinhand[gameplay.count].gameObject.SetActive(true);
		Hero.GetComponent<PlayerToVehicle>().Key.gameObject.SetActive(false);
		Hero.GetComponent<PlayerToVehicle>().Handbutton.gameObject.SetActive(false);
		Keyb=true;
	}
	public void Hand2Button()
	{
		if(PickupSound)
		{
			GetComponent<AudioSource>().PlayOneShot(PickupSound);
		}
		// The statue is reported to the quest manager before Destroy removes it.
		QuestM.targetKilled(Hero.GetComponent<PlayerToVehicle>().Statue);
		Destroy(Hero.GetComponent<PlayerToVehicle>().Statue);
		Hero.GetComponent<PlayerToVehicle>().Hand2Button.gameObject.SetActive(false);
	}
}
