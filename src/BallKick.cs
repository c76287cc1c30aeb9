/*
 * Runs one ball kick from start to reset. Update pushes the ball each frame while bKicked is set,
 * aiming at Target or at one of two side points according to the ScrollValue stored on
 * FootBallHitPoint. On the first kicked frame it hides the kick UI and schedules DestroyFootball
 * five seconds later. Touching a Vehicle trigger either starts the kick, when VehilceHitFootball
 * has been set by VehicleShootBall, or lets the vehicle drift and later runs the same reset. An
 * Enemy collision stops the ball and, after one second, shows goal or miss text depending on
 * whether the Goal trigger set GoalDone.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BallKick : MonoBehaviour {

	/// <summary>
	/// Every FootBallHitPoint lookup goes through questM.GetComponent, so that component must sit
	/// on the same object as the QuestManager found in Start.
	/// </summary>
	public QuestManager questM;
	private Rigidbody rb;
	/// <summary>
	/// While true, Update adds force every frame. It is set by the vehicle trigger and cleared by
	/// an Enemy collision or by the reset; other scripts also read it to start their animations.
	/// </summary>
	public bool bKicked;
	public float Speed = 10f;
	public Transform Target;
	public GameObject FootBallPrefab;
	public GameObject SpawnPosition;
	public GameObject[] KickButton;
	public GameObject Arrow;
	public Scrollbar Scroll;
	public Transform FalsePoint;
	public Transform FalsePointRight;
	public Transform FalsePointLeft;
	public Transform[] RandomFalsePoint;
	public GameObject Aim;
	public GameObject GoalText;
	public GameObject MissText;
	public bool GoalDone;
	public AudioClip BallKickSound;
	public AudioClip GoalSound;
	public AudioClip OppsSound;
	public GameObject BallHitButton;
	public GameObject[] BallHitButtons;
	public Transform FireWork;
	public GameObject FireWorkStartPointLeft;
	public GameObject FireWorkStartPointRight;
	public bool VehilceHitFootball;
	/// <summary>
	/// Makes spawn run only once per kick. It stays false from the first kicked frame until
	/// DestroyFootball ends, and FootBallHitPoint and GoalKeeperAction read it to pause the aiming
	/// bar and the keeper during a shot.
	/// </summary>
	public bool Allow=true;
	/// <summary>
	/// Each force factor scales one axis of the offset. For example, a target 2 right and 20 ahead
	/// gives Direction (-2,0,-20), so the force is (2,0,1000) in each frame.
	/// </summary>
	[SerializeField]
	public float ThrowForceinX = 1;
	[SerializeField]
	public float ThrowForceinY = 2;
	[SerializeField]
	public float ThrowForceinZ = 50;
    /// <summary>
    /// A ScrollValue from 0.4 to 0.6 aims at Target, a higher value at FalsePointRight and a lower
    /// one at FalsePointLeft. For example 0.5 hits Target, 0.75 goes right and 0.2 goes left; an
    /// exact 0.6 still goes to Target because that branch is checked first.
    /// </summary>
    public float MinValue=0.4f;
	public float MaxValue=0.6f;
	public GameObject CutSceneCamera;
    private Vector3 Direction;
	public bool VehicleDrift;
	public GameObject VehicleCanvasRightButton;
	public GameObject VehicleCanvasForwardButton;

    void Start () {
		// Mass 0.5 and the enabled trail are the same values DestroyFootball restores, so the
		// first shot and later shots start alike.
		questM = (QuestManager)FindObjectOfType(typeof(QuestManager));
		Arrow.gameObject.SetActive(true);
		rb = GetComponent<Rigidbody> ();
		rb.mass=0.5f;
		GetComponent<TrailRenderer>().enabled=true;
		transform.eulerAngles=new Vector3(0,15,0);
		Aim.GetComponent<Canvas>().enabled=true;
		GoalText.gameObject.SetActive(false);
		MissText.gameObject.SetActive(false);
	}

	void Update () {
		if(VehicleDrift){
			questM.GetComponent<FootBallHitPoint>().Vehicle.GetComponent<Rigidbody>().AddRelativeForce(Vector3.right*100);
		}
		if(bKicked){
			// The offset is recomputed from the ball's current position every frame, so the push
			// keeps steering toward the chosen point and weakens as the ball gets closer.
			if(questM.GetComponent<FootBallHitPoint>().ScrollValue<=MaxValue && questM.GetComponent<FootBallHitPoint>().ScrollValue>=MinValue) {
                Direction = this.transform.position - Target.transform.position;
            }
			else if(questM.GetComponent<FootBallHitPoint>().ScrollValue>=MaxValue) 
			{
                Direction = this.transform.position - FalsePointRight.transform.position;
            }
			else if(questM.GetComponent<FootBallHitPoint>().ScrollValue<=MinValue) 
			{
                Direction = this.transform.position - FalsePointLeft.transform.position;
            }
			// The rigidbody must be non-kinematic for AddForce to have any effect; DestroyFootball
			// makes it kinematic again to hold the ball at the spawn point.
			GetComponent<Rigidbody> ().isKinematic=false;
			// Direction points from the target to the ball, so its components are negated to push
			// the ball toward the target.
			GetComponent<Rigidbody> ().AddForce (-Direction.x * ThrowForceinX, -Direction.y * ThrowForceinY, -Direction.z * ThrowForceinZ);
			if(Allow){
				spawn();
			}
		}
	}

	void spawn(){
		// Allow is cleared first so that later kicked frames skip this call.
		Allow=false;
		OffObjects();
		StartCoroutine(DestroyFootball());

	}

	/// <summary>
	/// After five seconds this puts everything back for the next shot: cameras, ball pose, vehicle
	/// pose, colliders, UI and the aiming bar. The BoxCollider was turned off by the vehicle
	/// trigger and the SphereCollider by VehicleIskinemetic. It is reached both from spawn and from
	/// the drift path.
	/// </summary>
	IEnumerator DestroyFootball(){
		yield return new WaitForSeconds(5);
		questM.GetComponent<FootBallHitPoint>().MainCam.GetComponent<Cinemachine.CinemachineBrain>().enabled=false;
		questM.GetComponent<FootBallHitPoint>().CutSceneCamFootBall.gameObject.SetActive(false);
		VehilceHitFootball=false;
		bKicked = false;
		transform.position=SpawnPosition.transform.position;
		GetComponent<Rigidbody> ().isKinematic=true;
		Allow=true;
		questM.GetComponent<FootBallHitPoint>().MainCameKickBallPosition();
		rb.mass=0.5f;
		GetComponent<TrailRenderer>().enabled=true;
		OnObjects();
		questM.GetComponent<FootBallHitPoint>().Vehicle.transform.position=questM.GetComponent<FootBallHitPoint>().VehicleStartPosition.transform.position;
		questM.GetComponent<FootBallHitPoint>().Vehicle.transform.rotation=questM.GetComponent<FootBallHitPoint>().VehicleStartPosition.transform.rotation;
		GetComponent<BoxCollider>().enabled=true;
		MissText.gameObject.SetActive(false);
		GoalText.gameObject.SetActive(false);
		questM.info.gameObject.SetActive(true);
		questM.Pause.gameObject.SetActive(true);
		questM.GetComponent<FootBallHitPoint>().allowScroll=true;
		// allowScroll true with ScrollValue 0 lets FootBallHitPoint swing the bar again; while
		// allowScroll is false, its Update pins the bar to ScrollValue.
		questM.GetComponent<FootBallHitPoint>().ScrollValue=0;
		GoalDone=false;
		GetComponent<SphereCollider>().enabled=true;
		// Turns back on the vehicle child that OnTriggerEnter hid for the same gameplay.count; a
		// count outside 0 to 3 restores nothing.
		if(gameplay.count==0){
			questM.GetComponent<FootBallHitPoint>().Vehicle.GetChild(3).gameObject.SetActive(true);
		}
		if(gameplay.count==1){
			questM.GetComponent<FootBallHitPoint>().Vehicle.GetChild(0).GetChild(2).gameObject.SetActive(true);
		}
		if(gameplay.count==2){
			questM.GetComponent<FootBallHitPoint>().Vehicle.GetChild(17).gameObject.SetActive(true);
		}
		if(gameplay.count==3){
			questM.GetComponent<FootBallHitPoint>().Vehicle.GetChild(4).gameObject.SetActive(true);
		}
	}

	public void OffObjects(){
		for(int a=0;a<KickButton.Length;a++){
			KickButton[a].gameObject.SetActive(false);
		}
		Aim.GetComponent<Canvas>().enabled=false;
		Arrow.gameObject.SetActive(false);
	}

	public void OnObjects(){
		for(int a=0;a<KickButton.Length;a++){
			KickButton[a].gameObject.SetActive(true);
		}
		Aim.GetComponent<Canvas>().enabled=true;
		Arrow.gameObject.SetActive(true);
	}

	/// <summary>
	/// Mass 50 and zero velocity stop the ball, and clearing bKicked ends the push. The result
	/// waits one second in ShowText, so a Goal trigger in that second still counts.
	/// </summary>
	void OnCollisionEnter(Collision other){
		if(other.gameObject.CompareTag ("Enemy")) {
			print("ok");
			rb.mass=50;
			GetComponent<TrailRenderer>().enabled=false;
			bKicked=false;
			StartCoroutine(ShowText());
			rb.velocity=Vector3.zero;
		}
	}

	/// <summary>
	/// This can run twice, once from the Goal trigger and once from the Enemy hit. The activeSelf
	/// check keeps the goal sound and fireworks from repeating, and a goal arriving after a miss
	/// hides the miss text.
	/// </summary>
	IEnumerator ShowText(){
		yield return new WaitForSeconds(1);
		if(!GoalDone){
			MissText.gameObject.SetActive(true);
			if(OppsSound){
				GetComponent<AudioSource>().PlayOneShot(OppsSound);
			}
		}
		if(GoalDone && !GoalText.gameObject.activeSelf){
			MissText.gameObject.SetActive(false);
			GoalText.gameObject.SetActive(true);
			if(GoalSound){
				GetComponent<AudioSource>().PlayOneShot(GoalSound);
			}
			if(FireWork){
				Instantiate(FireWork,FireWorkStartPointLeft.transform.position,FireWorkStartPointLeft.transform.rotation);
			}
			if(FireWork){
				Instantiate(FireWork,FireWorkStartPointRight.transform.position,FireWorkStartPointRight.transform.rotation);
			}
		}
	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.CompareTag ("Goal")) {
			print("Goal");
			GoalDone=true;
			StartCoroutine(ShowText());
		}
		if(other.gameObject.CompareTag ("Vehicle")) {
			// The collider is turned off so the vehicle cannot trigger again until DestroyFootball
			// turns it back on.
			GetComponent<BoxCollider>().enabled=false;
			CutSceneCamera.gameObject.SetActive(false);
			if(VehilceHitFootball){
				questM.GetComponent<FootBallHitPoint>().Vehicle.GetComponent<Rigidbody>().isKinematic=true;
				if(BallKickSound){
					GetComponent<AudioSource>().PlayOneShot(BallKickSound);
				}
				for(int a=0;a<KickButton.Length;a++){
					KickButton[a].gameObject.SetActive(false);
				}
				if(gameplay.count==0){
					questM.GetComponent<FootBallHitPoint>().Vehicle.GetChild(3).gameObject.SetActive(false);
				}
				if(gameplay.count==1){
					questM.GetComponent<FootBallHitPoint>().Robot.GetComponent<Animator>().SetBool("Ride",false);
					questM.GetComponent<FootBallHitPoint>().Vehicle.GetChild(0).GetChild(2).gameObject.SetActive(false);
				}
				if(gameplay.count==2){
					questM.GetComponent<FootBallHitPoint>().Vehicle.GetChild(17).gameObject.SetActive(false);
				}
				if(gameplay.count==3) {
					questM.GetComponent<FootBallHitPoint>().Vehicle.GetChild(4).gameObject.SetActive(false);
				}
				questM.GetComponent<FootBallHitPoint>().VehicleCanvas.gameObject.SetActive(false);
				// Setting bKicked starts the push in Update, and clearing VehicleForward stops
				// FootBallHitPoint from moving the vehicle.
				bKicked=true;
				questM.GetComponent<FootBallHitPoint>().VehicleForward=false;
			}
			else{
				// When the vehicle reaches the ball without the shot armed, it is freed to slide
				// sideways under Update's drift force before counting as a miss.
				VehicleDrift=true;
				questM.GetComponent<FootBallHitPoint>().Vehicle.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
				StartCoroutine(VehicleIskinemetic());
			}
		}
	}

	void OnTriggerExit(Collider other) {
	}

	/// <summary>
	/// Shows the miss two seconds after the drift, freezes the vehicle and then starts
	/// DestroyFootball, so this path takes seven seconds in all before the reset.
	/// </summary>
	IEnumerator VehicleIskinemetic(){
		GetComponent<SphereCollider>().enabled=false;
		yield return new WaitForSeconds(2);
		MissText.gameObject.SetActive(true);
		questM.GetComponent<FootBallHitPoint>().Vehicle.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation;
		questM.GetComponent<FootBallHitPoint>().VehicleCanvas.gameObject.SetActive(false);
		questM.GetComponent<FootBallHitPoint>().Vehicle.GetComponent<Rigidbody>().isKinematic=true;
		StartCoroutine(DestroyFootball());
	}

	public void	OffHitButtons(){
		BallHitButton.gameObject.SetActive(false);
		for(int a=0;a<BallHitButtons.Length;a++){
			BallHitButtons[a].gameObject.SetActive(false);
		}
	}
}
