/*
 * Turns single touches on Android and iOS, or left clicks in the editor, into a raycast from the
 * main camera. It then acts on the hit collider's tag: doors, level selection, the whiteboard
 * quiz, the table and chemistry elements. Most handlers retag the hit object Untagged so it stops
 * responding, and the work is passed to QuestManager, LevelCutScenes and ChemistryPracticle on
 * this same object.
 */
using UnityEngine;
using DG.Tweening;

public class TouchObjects : MonoBehaviour {

	/// <summary>
	/// The table and quiz counters let their actions run only on the first tap.
	/// </summary>
	int MainDoor;
	int tableTaps;
	int multipleChoiceTaps;
	void Start () {
	
	}
	
	void Update () {
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {	
			// Exactly one finger is needed, and only the Began phase counts, so holding a finger
			// down does not repeat the action.
			if(Input.touchCount > 0 && Input.touchCount < 2){			
				if(Input.GetTouch(0).phase == TouchPhase.Began){					
					checkTouch(Input.GetTouch(0).position);					
				}						
			}		
		}

		else if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
			// Only the editor platforms reach this branch; other platforms get no input from this
			// script.
			if(Input.GetMouseButtonDown(0)){
					checkTouch(Input.mousePosition);					
			}			
		}	
	}

	void checkTouch(Vector3 pos) {
		Ray ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit)) {
			if(hit.collider.tag=="Door") {
				if(hit.collider.name=="MainDoor"){
					MainDoor++;
					// Each tap on the door enables its Animator if it has one.
					if(hit.collider.GetComponent<Animator>()){
						hit.collider.GetComponent<Animator>().enabled=true;
					}
				}
				// The counter only grows on taps of the object named MainDoor, so the hero starts
				// running on the second such tap; untagging it stops any later taps on that door.
				if(MainDoor==2 && hit.collider.name=="MainDoor"){
					hit.collider.tag="Untagged";	
					GetComponent<LevelCutScenes>().Hero.GetComponent<MoveNext>().moving =true;
					GetComponent<LevelCutScenes>().HeroAnim.GetComponent<Animator>().SetBool("run",true);
				}
				print("ok");
			}
			// This tag is never cleared, so level selection opens on every tap.
			if(hit.collider.tag=="LevelSelection"){
				GetComponent<QuestManager>().OnLevelSelection();
			}
			if(hit.collider.tag=="MultipleChoice"){
				multipleChoiceTaps++;
				if(multipleChoiceTaps<2){
					hit.collider.tag="Untagged";	
					GetComponent<LevelCutScenes>().WhiteBoardPoint.gameObject.SetActive(false);
					GetComponent<QuestManager>().MultipleChoiceStart();
				}
			}




			if(hit.collider.tag=="Table"){
				tableTaps++;
				if(tableTaps<2){			
					// Hides the light and the marker, shows the table, moves the camera in close
					// with a field of view of 70, then shows the instructions.
					GetComponent<QuestManager>().DirectionLight.gameObject.SetActive(false);		
					GetComponent<LevelCutScenes>().TablePoint.gameObject.SetActive(false);
					hit.collider.tag="Untagged";				
					GetComponent<ChemistryPracticle>().TableObject.gameObject.SetActive(true);			
					GetComponent<QuestManager>().MainCam.GetComponent<Camera>().fieldOfView = 70;
					GetComponent<QuestManager>().MainCam.GetComponent<VehicleCamera>().distance = -0.15f;
					GetComponent<QuestManager>().MainCam.GetComponent<VehicleCamera>().height =2;
					GetComponent<QuestManager>().MainCam.GetComponent<VehicleCamera>().Angle =10;
					GetComponent<ChemistryPracticle>().Instruction();
				}

			}
			// Each Element tag untags the hit object, passes its name to the matching Check
			// (Check3 takes none) and runs its Chemical if one is present; Element4 calls
			// ElementsUntag before untagging the object.
			if(hit.collider.tag=="Element") {
				hit.collider.tag="Untagged";	
				GetComponent<ChemistryPracticle>().ElementsUntag();
				GetComponent<ChemistryPracticle>().Check(hit.collider.name);
				if(hit.collider.GetComponent<Chemical>()){
					hit.collider.GetComponent<Chemical>().Execute();
				}
			}
			if(hit.collider.tag=="Element2") {
				hit.collider.tag="Untagged";	
				GetComponent<ChemistryPracticle>().Check2(hit.collider.name);
				if(hit.collider.GetComponent<Chemical>()){
					hit.collider.GetComponent<Chemical>().Execute();
				}
			}
			if(hit.collider.tag=="Element3") {
				hit.collider.tag="Untagged";	
				GetComponent<ChemistryPracticle>().Check3();
				if(hit.collider.GetComponent<Chemical>()){
					hit.collider.GetComponent<Chemical>().Execute();
				}
			}
			if(hit.collider.tag=="Element4") {
				GetComponent<ChemistryPracticle>().ElementsUntag();
				hit.collider.tag="Untagged";	
				GetComponent<ChemistryPracticle>().Check4(hit.collider.name);
				if(hit.collider.GetComponent<Chemical>()){
					hit.collider.GetComponent<Chemical>().Execute();
				}
			}
		}
	}
}
