/*
 * Holds the shared aiming state: a scrollbar that sweeps between 0 and 1, a hit point moved by
 * held buttons, and the vehicle that drives at the ball. Shoot copies the bar value into
 * ScrollValue, starts the vehicle and switches the cameras and UI. VehicleShootBall then arms the
 * ball so that its Vehicle trigger becomes a kick. BallKick reads ScrollValue and calls
 * MainCameKickBallPosition when it resets, and GoalKeeperAction reads HitPoint's position.
 */
using UnityEngine;
using UnityEngine.UI;

public class FootBallHitPoint : MonoBehaviour {


	public QuestManager questM;
	/// <summary>
	/// True while the bar moves down toward 0; it flips at each end of the bar.
	/// </summary>
	public bool dir;
	public Scrollbar Scroll;
	/// <summary>
	/// The bar moves 0.1 × Speed per second, so with the value 2 one sweep from 0 to 1 takes five
	/// seconds.
	/// </summary>
	public int Speed =2;
	/// <summary>
	/// Set and cleared by the paired Enable and Disable methods; while one is true, Update moves
	/// HitPoint every frame.
	/// </summary>
	private bool Left;
	private bool Right;
	private bool Up;
	private bool Down;
	public GameObject HitPoint;
	public GameObject FootBall;
	public Transform Vehicle;
	public GameObject VehicleStartPosition;
	public GameObject MainCam;
	public int VehicleSpeed=8;
	public bool VehicleForward;
	public Transform Hero;
	public float ScrollValue;
	public bool allowScroll=true;
	public Transform Robot;
	public Canvas VehicleCanvas;
	public Scrollbar SpeedVehicle;
	public GameObject CutSceneCam;
	public GameObject CutSceneCamFootBall;
	public bool Motionblur;

	void Start () {
		questM = (QuestManager)FindObjectOfType(typeof(QuestManager));
	}

	public void MainCameKickBallPosition(){
		MainCam.GetComponent<VehicleCamera> ().enabled = true;
		MainCam.GetComponent<VehicleCamera> ().target = Hero;
		MainCam.GetComponent<VehicleCamera> ().distance = 9.66f;
		MainCam.GetComponent<VehicleCamera> ().height = 2;
		MainCam.GetComponent<VehicleCamera> ().Angle = 3;
	}

	/// <summary>
	/// Only counts 0 to 3 change anything. Count 1 turns the follow camera off, and counts 2 and 3
	/// use the same higher, steeper view.
	/// </summary>
	public void MainCamVehiclePosition(){
		if(gameplay.count==0){
			MainCam.GetComponent<VehicleCamera> ().enabled = true;
			MainCam.GetComponent<VehicleCamera> ().target = Vehicle;
			MainCam.GetComponent<VehicleCamera> ().distance = 9.66f;
			MainCam.GetComponent<VehicleCamera> ().height = 2.08f;
			MainCam.GetComponent<VehicleCamera> ().Angle = 3;
		}
		if (gameplay.count ==1) {
			MainCam.GetComponent<VehicleCamera> ().enabled = false;
		}
		if (gameplay.count ==2) {
			MainCam.GetComponent<VehicleCamera> ().enabled = true;
			MainCam.GetComponent<VehicleCamera> ().target = Vehicle;
			MainCam.GetComponent<VehicleCamera> ().distance = 9.66f;
			MainCam.GetComponent<VehicleCamera> ().height = 3.5f;
			MainCam.GetComponent<VehicleCamera> ().Angle = 6;
		}
		if (gameplay.count ==3) {
			MainCam.GetComponent<VehicleCamera> ().enabled = true;
			MainCam.GetComponent<VehicleCamera> ().target = Vehicle;
			MainCam.GetComponent<VehicleCamera> ().distance = 9.66f;
			MainCam.GetComponent<VehicleCamera> ().height = 3.5f;
			MainCam.GetComponent<VehicleCamera> ().Angle = 6;
		}
	}

	public void VehicleShootBall(){
		Time.timeScale=1;
		MainCam.GetComponent<Cinemachine.CinemachineBrain>().enabled=true;
		CutSceneCamFootBall.gameObject.SetActive(true);
		FootBall.GetComponent<BallKick>().OffHitButtons();
		FootBall.GetComponent<BallKick>().VehilceHitFootball=true;
	}

	/// <summary>
	/// ScrollValue is read before allowScroll is cleared, so from the next frame Update pins the
	/// bar at exactly the aimed value.
	/// </summary>
	public void Shoot(){
		Motionblur=true;
		ScrollValue = Scroll.GetComponent<Scrollbar>().value;
		allowScroll=false;
		VehicleForward=true;
		MainCamVehiclePosition();
		Vehicle.GetComponent<Rigidbody> ().isKinematic =false;
		FootBall.GetComponent<BallKick>().OffObjects();
		questM.info.gameObject.SetActive(false);
		questM.Pause.gameObject.SetActive(false);
		VehicleCanvas.gameObject.SetActive(true);

		CutSceneCam.GetComponent<Cinemachine.CinemachineVirtualCamera>().Follow = Vehicle;
		CutSceneCam.GetComponent<Cinemachine.CinemachineVirtualCamera>().LookAt = Vehicle;
		MainCam.GetComponent<Cinemachine.CinemachineBrain>().enabled=true;
		CutSceneCam.gameObject.SetActive(true);
		if (gameplay.count ==1) {
			Robot.GetComponent<Animator>().SetBool("Ride",true);
		}
	}

	public void RightEnable(){
		Right=true;
		
	}

	public void RightDisable(){
		Right=false;
	}

	public void LeftEnable(){
		Left=true;
	}

	public void LeftDisable(){
		Left=false;
	}

	public void UpEnable(){
		Up=true;
	}

	public void UpDisable(){
		Up=false;
	}

	public void DownEnable(){
		Down=true;
	}

	public void DownDisable(){
		Down=false;
	}

	void Update () {
		if(allowScroll==false){
			Scroll.GetComponent<Scrollbar>().value=ScrollValue;
			
		}
		if(VehicleForward==true){
			Vehicle.transform.Translate(Vector3.forward*VehicleSpeed*Time.deltaTime);
		}
		// Scrollbar clamps its value to the range 0 to 1, so a sweep past either end lands exactly
		// on that end and flips dir. For example, from 0.99 plus 0.02 the value becomes 1.
		if(Scroll.GetComponent<Scrollbar>().value==1 && allowScroll==true) {
			dir=true;
		}
		if(Scroll.GetComponent<Scrollbar>().value==0 &&allowScroll==true ) {
			dir=false;
		}
		// The bar only swings while the ball is idle, so it stays still during a shot and its
		// reset.
		if(dir == true && FootBall.GetComponent<BallKick>().Allow ==true && allowScroll==true) { 
			Scroll.GetComponent<Scrollbar>().value -= 0.1f * Time.deltaTime * Speed;
		}
		if (dir == false&& FootBall.GetComponent<BallKick> ().Allow ==true&&allowScroll) {
			Scroll.GetComponent<Scrollbar>().value += 0.1f * Time.deltaTime * Speed; 
		}
		// The bound is checked before each one-unit step, so the point can end one unit past it.
		// For example, x at 315 steps to 316, and y at 3.6 steps down to 2.6.
		if(Right){
			if(HitPoint.transform.position.x<=315){
				HitPoint.transform.position+=new Vector3(1,0,0);		
			}

		}
		if(Left){
			if(HitPoint.transform.position.x>=275){
				HitPoint.transform.position+=new Vector3(-1,0,0);		
			}
		}
		if(Up){
			if(HitPoint.transform.position.y<=10){
				HitPoint.transform.position+=new Vector3(0,1,0);		
			}
		}
		if(Down){
			if(HitPoint.transform.position.y>=3.6){
				HitPoint.transform.position+=new Vector3(0,-1,0);		
			}
		}
	}
}
