/*
 * Runs a level-based quest flow in one Unity scene. Start hides the scene props and calls
 * setQuestID with ClassSelection.levelno; getQuest then has the Quests component load the level
 * and sets up that level's classroom, cutscene models and minigame. It also fills the target names
 * and the Amount counts that back the on-screen icons. Each frame Update counts the timer down
 * toward GameOver and, while startQuest is true, counts finished Amount entries to detect success.
 * reached, consumed and targetKilled decrement those counts. Success leads through a delayed
 * success or rate box to questProgression, which saves the score and loads the "Class Selection"
 * scene; the remaining methods are UI button handlers.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;


/// <summary>
/// Holds all per-level state in public and private fields: the timer, the target/Amount pair from
/// Quests, the pause, death and startQuest flags, and the references used to show and hide UI.
/// </summary>
public class QuestManager : MonoBehaviour {

	[Header ("GUIFunctions Variables")]
	public Image           pauseWindow;
	public Image           infoBox;
	public Button          infoBoxOk;
	public Image           successBox;
	public Image           gameOver;
	public Image           rateBox;
	public Image           questInfoPanel;
	public Image           Eat;
	public Image           EatBAR;

	private PlayerInputControllerC playerClass;
	/// <summary>
	/// Target names, matched by index with Amount. The nine empty slots stay only until getQuest
	/// replaces the array with Quests.getQuestTarget.
	/// </summary>
	private string[] target                = new string[9];

	private bool showWindow;
	[HideInInspector]
	public int[] Amount                 = new int[12];
	[Header ("QuestManager Variables")]
	public int            questNum;
	public GameObject[]   ZoneEnimies;
	public GameObject     CFPP;
	public GameObject[]   arrow;                   //Direction indicators
	public Text           timerLabel;
	public Text        timerText;
	public GameObject[]   points;
	public GameObject[]   zonePositions;
	public GameObject[]   players;                 //All types of player illustration
	public Canvas         canvas;
	public GameObject     CutSceneCam;             // cam for cutscenes
	private bool          celebration = true;      //Will there be celebration when level finish?
	[HideInInspector]
	public bool           lastQuest;               //Is it the last Quest in the level?
	[HideInInspector]
	public bool           carMission;              //Is it a quest for driving a vehice?
	[HideInInspector]
	public int            destinations;            //How many destinations are there ?

	public int            questId = 0;

	public  Image         gameOverPanel;
	public  GameObject    SpawnPosition;
	public  Image         panel;

	private Vector3       pivot;
	private StatusC       statusC;


	/// <summary>
	/// Vertical slot for the next target icon. Each setPivot call lowers it by 87.36 from 190.13,
	/// so the first icon lands at about 102.77 and the second at about 15.41. questProgression puts
	/// it back to 190.13.
	/// </summary>
	private float         pivotPoint = 190.13f;
	[HideInInspector]
	public int            counter = 0;
	private QuestManager  canvasScript;
	private QuestManager qp;
	[HideInInspector]
	public bool           pause;       // Has the game been paused?
	[HideInInspector]
	public bool           celebrate;  //is celebration happening?
	[HideInInspector]
	public bool           death;      //Is he dying?
	[HideInInspector]
	public bool           timeDeath;
	[HideInInspector]
	public bool           startQuest; //Is the quest goin on?
	public GameObject[]	 animals           = new GameObject[3];
	private double        time              = 100;
	private QuestManager questProgress;
	public  AudioClip     successSound;
	public  AudioClip     failureSound;
	public Image SkipWindow;

	/// <summary>
	/// Static, so it keeps its value across scene loads. EndCutsceneOver shows the game-over window
	/// while it is 0 and then raises it; after that it shows SkipWindow instead. startNext,
	/// SkipLevel and Home set it back to 0.
	/// </summary>
	public static int skipvalue=0;

	public GameObject Joystick;
	public GameObject Pause;


	public GameObject info;
	public int TotalScore;
	public int ScorePoints;
	public Text ScoreText;
	public Image RateUSOnFailed;
	public GameObject MiniMap;
	private bool pauseToggle;
	public int playerunlock;

	public int    levelno = 0;
	public GameObject Scorebar;
	public GameObject Healthbar;

	public GameObject[] LevelModels;

	public GameObject ButtoninfoPanel;
	public Text ButtoninfoText;
	public GameObject[] AttackButton;
	public bool count;
	private VehicleSuccess VehSuccess;

	public bool KeepTimming;             // To start or stop the timer.
	public float Timeleft;              //Storing the time in float.
	public Text TimerText;             //Timer Text.

	/// <summary>
	/// Reversed meaning: true means the timeout has not fired yet. Update clears it so GameOver
	/// runs once per run of the timer.
	/// </summary>
	public  bool Gameover;             // To check if the game completed or over
	public GameObject Player;
	public GameObject MainCam;      

	public AudioClip ButtonSound;

	public GameObject NotifyPanel;
	public Text NotifyText;

	public int FriendDeathCount;
	public Image ScrollBar;
	public Text PauseText;
	public Text FailedText;

	public GameObject LevelSelectionPanel;
	public GameObject MultipleChoicePanel;

	public GameObject[] LevelCutSceneModels;

	public GameObject Bag;
	public GameObject Front;
	public GameObject School;
	public GameObject ChemistryClass;
	public GameObject MultipleChioceClass;
	public GameObject OutSide;
	public GameObject ExerciseClass;
	public GameObject DanceClass;
	public GameObject WhiteBoard;
	public GameObject Table;

	public AudioClip DanceBgSound;
	public AudioClip ExerciseBgSound;

	public GameObject DirectionLight;
	public bool startok=true;
	public GameObject[] playerList       = new GameObject[3];

	public bool tutorial = true;

	/// <summary>
	/// Resets the scene to hidden props, cutscene models and enemy zones before setQuestID runs.
	/// The level set-up that setQuestID starts can then switch on only what that level needs.
	/// </summary>
	void Start () {
		WhiteBoard.gameObject.tag = "Nothing";
		Table.gameObject.tag = "Nothing";
		Bag.gameObject.SetActive (false);
		for (int i = 0; i < LevelCutSceneModels.Length; i++) {
			LevelCutSceneModels [i].gameObject.SetActive (false);
		}
		NotifyPanel.gameObject.SetActive (false);
		pauseToggle = true;
		// Two minutes. Update lowers this only while KeepTimming is true.
		Timeleft = 120;
		Gameover = true;
		for (var i = 0; i < ZoneEnimies.Length; ++i) {
			ZoneEnimies [i].gameObject.SetActive (false);
		}
		// A key that was never saved reads as 0, so a first run starts the score at 0.
		TotalScore = PlayerPrefs.GetInt ("TotalScore");
		ShowScore ();
		//To change rotation of screen
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		death = false;
		celebrate = false;
		CutSceneCam.SetActive (false );
		// FindObjectOfType returns an active QuestManager. With a single one in the scene,
		// canvasScript, questProgress and qp all point at this component.
		canvasScript              = FindObjectOfType(typeof(QuestManager)) as QuestManager;
		questProgress             = FindObjectOfType(typeof(QuestManager)) as QuestManager;
		VehSuccess                = FindObjectOfType(typeof(VehicleSuccess)) as VehicleSuccess;
		statusC                   = FindObjectOfType(typeof(StatusC)) as StatusC;
		qp                        = FindObjectOfType(typeof(QuestManager)) as QuestManager;
		lastQuest                 = false;
		playerClass               = FindObjectOfType(typeof(PlayerInputControllerC)) as PlayerInputControllerC;
		gameOver.gameObject.SetActive(false);
		// The static level index chosen on the selection screen becomes the questId for this
		// scene.
		setQuestID(ClassSelection.levelno);
	}
	/// <summary>
	/// Advertise1.
	/// </summary>
	private IEnumerator Ad1 (){
		// This waits in scaled time. The ad coroutine starts in the same frame as
		// questSuccessfull, so its 1.5 s passes before showSuccessBox drops timeScale to 0.001 at
		// the 4 s mark. Ad2 to Ad5 work the same way with other interstitial indexes.
		yield return new WaitForSeconds (1.5f);
			ConsoliAds.Instance.ShowInterstitial(6);
	}
	/// <summary>
	/// Advertise the 2.
	/// </summary>
	private IEnumerator Ad2 (){
		yield return new WaitForSeconds (1.5f);
			ConsoliAds.Instance.ShowInterstitial(7);
	}
	/// <summary>
	/// Advertise the 3.
	/// </summary>
	private IEnumerator Ad3 (){
		yield return new WaitForSeconds (1.5f);
			ConsoliAds.Instance.ShowInterstitial(8);
	}
	/// <summary>
	/// Advertise the 4.
	/// </summary>
	private IEnumerator Ad4 (){
		yield return new WaitForSeconds (1.5f);
			ConsoliAds.Instance.ShowInterstitial(9);
	}
	/// <summary>
	/// Advertise the 5.
	/// </summary>
	private IEnumerator Ad5 (){
		yield return new WaitForSeconds (1.5f);
			ConsoliAds.Instance.ShowInterstitial(10);
	}
	/// <summary>
	/// Updates the levels timer.
	/// </summary>
	/// <param name="totalSeconds">Total seconds.</param>
	public void UpdateLevelTimer(float totalSeconds)
	{
		// Splits the seconds into minutes and seconds. For example, 125.6 gives minutes 2, and 5.6
		// rounds to 6, which shows "02:06".
		int minutes = Mathf.FloorToInt( totalSeconds / 60f);
		int seconds = Mathf.RoundToInt( totalSeconds % 60f);
		// Rounding can reach 60. For example, 59.7 gives minutes 0 and seconds 60, which becomes
		// "01:00" instead of "00:60".
		if (seconds == 60) {
			seconds = 0;
			minutes++;
		}
		TimerText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
	}

	/// <summary>
	/// Runs three steps in order each frame: the timer and its timeout, the L and Escape keys, then
	/// the completion check against Amount.
	/// </summary>
	void Update () {

		if (KeepTimming) {
			Timeleft -= Time.deltaTime;
		}

		UpdateLevelTimer (Timeleft);

		// Timeleft is clamped to 0 and Gameover is cleared before GameOver is called. Later frames
		// keep showing 00:00 and do not call GameOver again.
		if (Timeleft <= 0 && Gameover) {
			print ("GameOver");
			Gameover = false;

			KeepTimming = false;
			Timeleft = 0;
			timeDeath = true;
			GameOver ();
		}

		if (!startok) {
			startok = true;
		}
	
		if (Input.GetKeyDown (KeyCode.L)) {
			counter = 0;

		}
		if (startQuest) {
			// Counts the finished targets. For example, Amount {0,0,1} gives counter 2, which does
			// not equal the length 3, so no success branch runs this frame.
			for (int i = 0; i < Amount.Length; i++) {
				if (Amount [i] == 0) {
					counter++;
				}
			}
			// Escape only toggles the pause flag. Entering pause needs fewer than two finished
			// targets; the window and timeScale are handled by PauseMenu and Resume.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				if (!pause) {
					if (counter < 2) {
						pause = true;

					}
				} else {
					pause = false;
				}
			}
			// Pressing L sets counter to Amount.Length, so the success branch for the current
			// questId runs this frame whatever Amount holds.
			if (Input.GetKeyDown (KeyCode.L)) {
				counter = Amount.Length;
				startQuest = true;
			}

			// The level counts as won only when every Amount entry is 0. Each questId from 0 to 10
			// gets the same success call plus one of the five ad coroutines, cycling Ad1 to Ad5;
			// any other questId never finishes here.
			if (counter == Amount.Length && questId == 0) {
				
				startQuest = false;
				questSuccessfull ();
				StartCoroutine (Ad1 ());
			}

			if (counter == Amount.Length && questId == 1) {
				print ("ok");
				startQuest = false;
				questSuccessfull ();
				StartCoroutine (Ad2 ());
			}

			if (counter == Amount.Length && questId == 2) {
				startQuest = false;
				questSuccessfull ();
				StartCoroutine (Ad3 ());
			}

			if (counter == Amount.Length && questId == 3) {
				startQuest = false;
				questSuccessfull ();
				StartCoroutine (Ad4 ());
			}
			if (counter == Amount.Length && questId == 4) {
				startQuest = false;
				questSuccessfull ();
				StartCoroutine (Ad5 ());
			}
			if (counter == Amount.Length && questId == 5) {
				startQuest = false;
				questSuccessfull ();
				StartCoroutine (Ad1 ());
			}

			if (counter == Amount.Length && questId == 6) {
				startQuest = false;
				questSuccessfull ();
				StartCoroutine (Ad2 ());
			}

			if (counter == Amount.Length && questId == 7) {
				startQuest = false;
				questSuccessfull ();
				StartCoroutine (Ad3 ());
			}

			if (counter == Amount.Length && questId == 8) {
				startQuest = false;
				questSuccessfull ();
				StartCoroutine (Ad4 ());
			}
			if (counter == Amount.Length && questId == 9) {
				startQuest = false;
				questSuccessfull ();
				StartCoroutine (Ad5 ());
			}
			if (counter == Amount.Length && questId == 10) {
				startQuest = false;
				questSuccessfull ();
				StartCoroutine (Ad1 ());
			}
			// Without this reset the count would keep growing across frames and could pass
			// Amount.Length, so the equality checks above would never match.
			counter = 0;
		}

	}

	/*******************
	 * IDLE WAIT
	 ********************/
	private IEnumerator IdleWait(){

		string show = string.Empty;
		yield return new WaitForSeconds (2);
		if (questId == 0) {

		} else {
			show = "Quest " + questId + "\nYour Targets are : \n";
			for (int i = 0; i < target.Length; i++) {
				show = show + target [i] + " , ";
			}
			show = string.Empty;
		}
	}

	/*********************
	 * IF quest is started
	 ********************/
	public bool questStarted(){
		return startQuest;
	}

	/**************
	 * Get time
	 ***************/
	public double getTime(){
		return time;
	}

	/*********************
	 * Quest SUCESSS
	 ********************/
	public void questSuccessfull(){
		// Stops the timer first so a timeout cannot fire during the celebration delay. The current
		// player's direction arrow is hidden straight away.
		KeepTimming = false;
		StartCoroutine (QuestSuccessRoutine ());
		disableArrow ();
	}

	/*********************
	 * ARROW DISABLING
	 ********************/
	public void disableArrow(){
		// gameplay.count is the index used for arrow, players and playerList alike.
		this.arrow [gameplay.count].gameObject.SetActive (false);
	}

	/*********************
	 * Progress of quest
	 ********************/
	public void questProgression(){
		// Hides every target icon, clears its label and resets the slot position, so the next
		// showTargets stacks icons from the top again.
		for (int i = 0; i < animals.Length; i++) {
			animals [i].SetActive (false);
			animals [i].gameObject.GetComponentInChildren<Text> ().text = string.Empty;
			pivotPoint = 190.13f;
		}
			// The static ClassSelection.levelno is what Start passes to setQuestID. Changing it
			// here is what selects the level on the next load of a scene with this component.
			questId++;
			// UpdateScore adds 200 to TotalScore and copies the result into ScorePoints, so a
			// saved total of 400 is stored back as 600.
			UpdateScore(200);
			PlayerPrefs.SetInt("TotalScore",ScorePoints);
			ClassSelection.levelno++;

			ClassSelection.instance.Unlock (ClassSelection.levelno++);
			Application.LoadLevel ("Class Selection");
	}


	/********************
	 * QUEST SUCCES ROUTINE
	 *********************/
	private IEnumerator QuestSuccessRoutine(){
		// With celebration on, there are 2 s of celebrate, then the success sound, then 2 s more,
		// so the box appears at about 4 s. Otherwise it appears after 2 s. Both waits are in
		// scaled time.
		if (celebration) {			
			celebrate = true;
			yield return new WaitForSeconds (2.0f);	
			if((successSound) != null)
				GetComponent<AudioSource>().PlayOneShot(successSound,0.8f);
		}
		yield return new WaitForSeconds (2.0f);
		 showSuccessBox ();


	}
	public void startNext(){
		// Clearing skipvalue means the next failure shows the game-over window again instead of
		// the skip window.
		skipvalue = 0;
		questProgression();
	}
	public void SkipLevel(){

		skipvalue = 0;

		questProgression();
	}
	/// <summary>
	/// Keeps the icon's own x and moves it to the next slot. The lowered value is stored so the
	/// following icon goes one slot below.
	/// </summary>
	private Vector3 setPivot(float X){
		pivot = new Vector3 (X,  pivotPoint - 87.36f);
		pivotPoint =  pivotPoint - 87.36f ;
		return pivot;
	}
	/********************
	 * SHOW TARGETS
	 *******************/
	private void showTargets(){
		// Icons are placed in the order of the animals array, not the target order. An icon is
		// shown only if its GameObject name equals some target name, and its label starts at that
		// target's Amount.
		for (int i = 0; i < animals.Length; i++) {
			for (int j = 0; j < target.Length; j++) {
				if (animals [i].gameObject.name.Equals (target [j])) {
					animals [i].SetActive (true);
					animals [i].gameObject.transform.localPosition = setPivot (animals[i]
						.gameObject.transform.localPosition.x);
					animals [i].gameObject.GetComponentInChildren<Text> ().text = Amount [j].ToString ();
				}
			}
		}
		// Passes the final slot position so the background panel can grow to fit the icons.
		setPanel (pivotPoint);
	}
	public void ShowScore(){
		ScoreText.text = TotalScore.ToString ();
	}
	public void UpdateScore(int scr){
		TotalScore = TotalScore+scr;
		ScorePoints = TotalScore;
		ScoreText.text = TotalScore.ToString ();
	}
	/*********************
	* GameOver 
	********************/
	public void GameOver(){
		// Can be reached from the timer running out or from outside callers. It marks death, hides
		// the controls and sets the pause hint before the delayed failure window.
		print ("Gameover");
		death = true;
		ControlsOff ();

		if((failureSound) != null)
			GetComponent<AudioSource>().PlayOneShot(failureSound);
		Tips ();
		StartCoroutine (EndCutsceneOver());
	}

	/******************
	 *   END CUT SCENE OVER
	 ********************/
	private IEnumerator EndCutsceneOver(){
		// Both levelno branches do the same thing. The first failure since a reset schedules
		// showGameOver after 3 s; any later one schedules SkipGameOver. Invoke uses scaled time.
		yield return new WaitForSeconds (0.0f);
		if (skipvalue == 0) {
			if (levelno == 2) {
				Invoke("showGameOver",3f);
				skipvalue++;
			} else {
				Invoke("showGameOver",3f);
				skipvalue++;
			}
		} 
		else {
			Invoke("SkipGameOver",3f);
		}
	}
	public void SkipGameOver(){
		// A timeScale of 0.001 nearly freezes play, while the UI still responds to input.
		Time.timeScale =0.001f;
		SkipWindow.gameObject.SetActive (true);
	}
	public void SkipNo(){
		SkipWindow.gameObject.SetActive (false);
		gameOver.gameObject.SetActive (true);
	}
	/*********************
	 * WaitForGameOver
	 ********************/
	private IEnumerator WaitForGameOver(){
		// Waits 4 s in scaled time, plays the close animation, then loads MainScene one second
		// later.
		yield return new WaitForSeconds (4);
		gameOverPanel.GetComponent<Animation> ().Play ("GameOver_Close");
		yield return new WaitForSeconds (1);
		Application.LoadLevel ("MainScene");
	}
	/********************
	 * SET ID
	 ********************/
	public void setQuestID(int questId){
		// The parameter shadows the field; getQuest is what stores it into this.questId.
		getQuest (questId);
	}

	/********************
	 * GET ID
	 ********************/
	public int getQuestID(){
		return questId;
	}
	
	/********************
	 * disable enemies
	 ********************/
	private void disableEnemies(){
		// Brings every level back to the same starting point: no enemy zone, no arrow, not a car
		// mission, and celebration on.
		for (var i = 0; i < ZoneEnimies.Length; ++i) {
			ZoneEnimies [i].gameObject.SetActive (false);
		}
		this.arrow[gameplay.count].gameObject.SetActive (false);
		carMission = false;
		celebration = true;
	}

	/********************
	 * ACITVATE ENEMIES
	 ********************/
	private void activatingEnemies(int quest){
		// ZoneEnimies is indexed by quest id, so it needs at least questId + 1 entries. The same
		// holds for zonePositions in settingPositions.
		ZoneEnimies [quest].gameObject.SetActive (true);
	}

	/********************
	 * SETTING POSITIONS
	 ********************/
	private void settingPositions(int quest){
		// Moves the current player to the zone's transform and turns it to match.
		disableArrow ();
		players [gameplay.count].gameObject.transform.position = zonePositions [quest].transform.position;
		players [gameplay.count].gameObject.transform.rotation = zonePositions [quest].transform.rotation;
	}
	
	public void getQuest(int questId){
		
		// Asked first: a false answer means the Quests component has no quest for this id. The
		// method then takes the game-completed path below instead of loading targets.
		bool answer = GetComponent<Quests>().setQuest(questId);
		this.questId = questId;
		disableEnemies ();
		activatingEnemies (questId);
		settingPositions (questId);
		// Each questId from 0 to 10 sets levelno to the same value. Level 0 is the only one that
		// plays waitForCutScene; the others start LevelCutScenes.LevelN directly, and levels 9 and
		// 10 only set flags.
		if (questId == 0  ) {
			levelno = 0;
			Bag.gameObject.SetActive (false);
			celebration = true ;
			StartCoroutine (waitForCutScene (4));
		}
	
		// Levels 1, 3 and 5 seat the player in the multiple-choice class and call
		// MultipleChoice.Setting with different arguments. Levels 4 and 6 call Exercise.Setting
		// instead.
		if (questId == 1) {
			levelno = 1;
			ClassOff ();
			MultipleChioceClass.gameObject.SetActive (true);
			players [gameplay.count].GetComponent<PlayerMecanimAnimationC> ().animator.SetBool ("Sit", true);

			celebration = true ;
			LevelCutSceneModels [1].gameObject.SetActive (true);
			Bag.gameObject.SetActive (false);
			GetComponent<MultipleChoice> ().Setting (9, 4,0,15);
			GetComponent<LevelCutScenes> ().Level1 ();

		}
		if (questId == 2) {
			levelno = 2;
			ClassOff ();
			ChemistryClass.gameObject.SetActive (true);
			LevelCutSceneModels [2].gameObject.SetActive (true);
			celebration = true ;
			GetComponent<LevelCutScenes> ().Level2 ();
			Bag.gameObject.SetActive (false);
		}
		if (questId == 3) {
			levelno = 3;
			ClassOff ();
			MultipleChioceClass.gameObject.SetActive (true);
			players [gameplay.count].GetComponent<PlayerMecanimAnimationC> ().animator.SetBool ("Sit", true);

			celebration = true ;
			Timeleft = 120;
			LevelCutSceneModels [3].gameObject.SetActive (true);
			GetComponent<MultipleChoice> ().Setting (9, 5,16,30);

			GetComponent<LevelCutScenes> ().Level3 ();
			Bag.gameObject.SetActive (false);
		}
		if (questId == 4) {
			levelno = 4;
			celebration = true ;
			LevelCutSceneModels [4].gameObject.SetActive (true);
			GetComponent<Exercise> ().Setting (6,10);
			GetComponent<LevelCutScenes> ().Level4 ();
			Bag.gameObject.SetActive (false);
		}
		if (questId == 5) {
			levelno = 5;
			ClassOff ();

			Bag.gameObject.SetActive (false);
			MultipleChioceClass.gameObject.SetActive (true);
			players [gameplay.count].GetComponent<PlayerMecanimAnimationC> ().animator.SetBool ("Sit", true);

			celebration = true ;
			LevelCutSceneModels [5].gameObject.SetActive (true);
			GetComponent<MultipleChoice> ().Setting (9, 4,31,45);
			GetComponent<LevelCutScenes> ().Level5 ();
			celebration = true ;
			Timeleft = 120;
		}
		if (questId == 6) {
			levelno = 6;
			LevelCutSceneModels [6].gameObject.SetActive (true);
			GetComponent<Exercise> ().Setting (0,5);
			GetComponent<LevelCutScenes> ().Level6 ();
			Bag.gameObject.SetActive (false);
			Timeleft = 120;
		}
		if (questId == 7) {
			levelno = 7;

			School.gameObject.SetActive (false);
			Front.gameObject.SetActive (true);
			LevelCutSceneModels [7].gameObject.SetActive (true);
			GetComponent<LevelCutScenes> ().Level7 ();
		}
		if (questId == 8) {
			levelno = 8;
			School.gameObject.SetActive (false);
			ClassOff ();
			OutSide.gameObject.SetActive (true);
			GetComponent<LevelCutScenes> ().Level8 ();
			LevelCutSceneModels [8].gameObject.SetActive (true);
			Timeleft = 120;
			celebration = true ;
		}
		if (questId == 9) {
			levelno = 9;
			celebration = true ;
		}
		if (questId == 10) {
			levelno = 10;
			ClassOff ();
			celebration = true ;
		}

		// Targets and counts are fetched only after the level set-up above, and then showTargets
		// draws them. Setting startQuest turns on Update's completion check.
		if (answer) {
			StartCoroutine (IdleWait ());

			startQuest = true;
			target = GetComponent<Quests> ().getQuestTarget ();
			Amount = GetComponent<Quests> ().getQuestTargetAmount ();
			showTargets ();
		} else {
			gameOverPanel.GetComponentInChildren<Text> ().text = "Game Completed !";
			gameOverPanel.GetComponent<Animation> ().Play ("GameOver_Open");
			StartCoroutine (GameComplete ());
		}
	}
	/*******************
	 * Hid gui while playing cutscene
	 ********************/
	public void hideGUI(){
		// Pairs with showGUI; both switch the controls and the dogsactive components together.
		ControlsOff ();
		GetComponent<dogsactive> ().disableComponents ();
	}
	/*******************
	 * Show gui after playing cutscene
	 ********************/
	public void showGUI(){
		ControlsOn ();
		GetComponent<dogsactive> ().enableComponents ();
	}
	/// <summary>
	/// LevelModels[levelno] goes through Unity's object truth test, so a missing or destroyed entry
	/// is skipped. Tagging the player "Nothing" lasts until Startok sets it back to "Player".
	/// </summary>
	private IEnumerator waitForCutScene(float sceneTime){
		if(LevelModels [levelno])
			LevelModels [levelno].gameObject.SetActive (true);

		players [gameplay.count].tag = "Nothing";
		CutSceneCam.GetComponent<CutsceneManager> ().StartCutscene (questId, sceneTime);
		hideGUI ();
		yield return new WaitForSeconds (sceneTime);

		if (LevelModels [levelno])
			LevelModels [levelno].gameObject.SetActive (false);

		// The cutscene time is up, so the info box is shown with the Quests statement for this
		// level.
		showInfoBox (GetComponent<Quests> ().getStatement (), questId);

	}
	/// <summary>
	/// Shows the end message in stages: 3 s, then the text change, then 2 s, then the close
	/// animation, then 2 s more.
	/// </summary>
	private IEnumerator GameComplete(){
		yield return new WaitForSeconds (3);
		panel.gameObject.SetActive (false);
		gameOverPanel.GetComponentInChildren<Text> ().text = "FROM NOW, ROBOT RULES !";
		yield return new WaitForSeconds (2);
		gameOverPanel.GetComponent<Animation> ().Play ("GameOver_Close");
		yield return new WaitForSeconds (2);
	}
	/*********************
	* SET ARROW DIRECTION 
	********************/
	public void setArrowDirection(Transform pos){
		this.arrow [gameplay.count].GetComponent<ArrowS> ().target = pos;
	}
	
	/*********************
	 * REACHED
	 ********************/
	public void reached(string targetName){
		// Decrements every index whose name matches and whose count is above 0. Counts never go
		// below 0, and unknown names change nothing. For example, Amount {2} reaches 0 after two
		// calls, and Update completes the level on the next frame.
		for (int i = 0; i < target.Length; i++) {
			if (targetName.Equals (target [i]) && Amount [i] > 0) {
				Amount [i] -- ;
				for (int j = 0; j < animals.Length; j++) {
					if (animals [j].gameObject.name.ToString ().Equals (targetName)) {
						animals [j].gameObject.GetComponentInChildren<Text> ().text = Amount [i].ToString ();
						break;
					}
				}
			}
		}
	}
	/*********************
	 * CONSUMED
	 ********************/
	public void consumed(string targetName){
		// Uses the same matching and decrement rules as reached, for targets that are consumed.
		for (int i = 0; i < target.Length; i++) {
			if (targetName.Equals (target [i]) && Amount [i] > 0) {
				Amount [i] -- ;
				for (int j = 0; j < animals.Length; j++) {
					if (animals [j].gameObject.name.ToString ().Equals (targetName)) {
						animals [j].gameObject.GetComponentInChildren<Text> ().text = Amount [i].ToString ();
						break;
					}
				}
			}
		}
	}
	/*********************
	 * TARGET KILLED
	 ********************/
	public void targetKilled(GameObject deadtarget){
		// Matching uses the exact GameObject name of the dead object, with the same decrement
		// rules as reached.
		string tempName = deadtarget.name;

		print (tempName );
		for (int i = 0; i < target.Length; i++) {
			if (tempName.Equals (target [i]) && Amount [i] > 0) {
				Amount [i] -- ;
				for (int j = 0; j < animals.Length; j++) {
					if (animals [j].gameObject.name.ToString ().Equals (tempName)) {
						animals [j].gameObject.GetComponentInChildren<Text> ().text = Amount [i].ToString ();
						break;
					}
				}
			}
		}
	
	}
	public void setPanel(float pivot){
		// Uses exact float equality. Only these two end positions resize the panel: 125 or 150
		// taller, and 25 lower.
		if (pivot == -206.67f) {
			panel.rectTransform.sizeDelta = new Vector3 (panel.rectTransform.sizeDelta.x, panel.rectTransform.sizeDelta.y + 125.0f);
			panel.transform.localPosition = new Vector3 (panel.transform.localPosition.x, panel.transform.localPosition.y - 25.0f);
		}
		if (pivot == -294.03f) {
			panel.rectTransform.sizeDelta = new Vector3 (panel.rectTransform.sizeDelta.x, panel.rectTransform.sizeDelta.y + 150.0f);
			panel.transform.localPosition = new Vector3 (panel.transform.localPosition.x, panel.transform.localPosition.y - 25.0f);
		}
	}
	/// <summary>
	/// Returns the array itself, not a copy, because arrays are reference types; changes by callers
	/// change quest progress.
	/// </summary>
	public string[] getTargets(){
		return target;
	}
	public int[] getTargetsAmount(){
		return Amount;
	}
	/// <summary>
	/// timeScale 0 also stops the countdown, since deltaTime becomes 0, and halts scaled
	/// WaitForSeconds and Invoke calls until Resume. The whiteboard marker is hidden only on levels
	/// 1, 3 and 5.
	/// </summary>
	public void PauseMenu(){
		ConsoliAds.Instance.ShowInterstitial (3);
		if (levelno == 1 || levelno == 3 || levelno == 5) {
			GetComponent<LevelCutScenes>().WhiteBoardPoint.gameObject.SetActive (false);
		}
		Time.timeScale=0;
		Play_ButtonClickSound ();
		showWindow = true;
		Screen.lockCursor = false;
		pause =true;
		pauseWindow.gameObject.SetActive (true);
		ControlsOff ();
		Tips ();


	}

	/// <summary>
	/// Always writes the first hint to PauseText.
	/// </summary>
	public void Tips(){
		string[] description = new string[4] {"Touch the Objects to Perform actions" , "Use Info Button To See Instructions" , "Marker Must be in the Green Line " , "Marker Must be in the Green Line " } ;
		PauseText.text = "Touch the Objects to Perform actions" ;
	}
	/// <summary>
	/// Undoes PauseMenu and puts the Table tag back, which ControlsOn does not restore.
	/// </summary>
	public void Resume(){
		if (levelno == 1 || levelno == 3 || levelno == 5) {
			GetComponent<LevelCutScenes> ().WhiteBoardPoint.gameObject.SetActive (true);
		}
		Table.gameObject.tag = "Table";
		Time.timeScale=1;
		showWindow = false;
		Screen.lockCursor = true;
		pause=false;
		ControlsOn ();
		pauseWindow.gameObject.SetActive (false);
	}

	public void RateUs(){
		// Opens the store page built from ids.PACKAGE_NAME. startNext then moves to the next
		// level, and timeScale is reset because showSuccessBox left it at 0.001.
		Application.OpenURL ("market://details?id=" + ids.PACKAGE_NAME);
		rateBox.gameObject.SetActive (false);
		startNext ();
		Time.timeScale = 1;
	}
	public void Restart(){
		
		ConsoliAds.Instance.ShowInterstitial (4);
		// Stores the target scene under the "Scene" key before loading the "Loading" scene. The
		// current player object is destroyed first.
		PlayerPrefs.SetString ("Scene" , "MainScene");
		Time.timeScale = 1;
		Destroy (playerList[gameplay.count]);
		Application.LoadLevel ("Loading");

	}
	public void Revive(){
		// Calls StatusC.Revive on the current player and undoes the near-freeze that showGameOver
		// set.
		playerList [gameplay.count].GetComponent<StatusC> ().Revive ();
		Time.timeScale = 1;
		gameOver.gameObject.SetActive (false);
	}
	public void showGameOver(){
		Time.timeScale =0.001f;
		gameOver.gameObject.SetActive (true);
		Joystick.gameObject.SetActive (false);
	}
	public void Home(){
		ConsoliAds.Instance.ShowInterstitial (5);
		skipvalue = 0;
		// Saves the current quest id under the "Quest" key before going back to the menu.
		PlayerPrefs.SetInt ("Quest" , getQuestID ());
		Application.LoadLevel ("MainMenu");
	}
	public void HomeSuccess(){
		ConsoliAds.Instance.ShowInterstitial (5);
		startNext ();
		Application.LoadLevel ("MainMenu");
	}

	/*********************
	 * Info Box
	 ********************/
	public void showInfoBox(string statement , int quest){

		infoBox.gameObject.SetActive (true);

		// Fills the first Text found under the info box with the statement.
		infoBox.GetComponentInChildren<Text> ().text = statement;
	}
	private IEnumerator showOk(){
		// Hides the OK button for 2 s so the box cannot be dismissed straight away.
		infoBoxOk.gameObject.SetActive (false);
		yield return new WaitForSeconds (2);
		infoBoxOk.gameObject.SetActive (true);
	}
	/// <summary>
	/// Starts the second phase of the current level, then shows the info and pause buttons and
	/// gives the player back its "Player" tag. It also resets timeScale to 1.
	/// </summary>
	public void Startok(){
		ConsoliAds.Instance.ShowInterstitial(12);
		if (levelno == 1) {
			GetComponent<LevelCutScenes> ().Level1Second ();
		}
		if (levelno == 2) {
				// Level 2 has no second-phase call. It shows the table marker, makes the table
				// usable through its tag and turns the controls on here.
				GetComponent<LevelCutScenes> ().TablePoint.gameObject.SetActive (true);
			Table.gameObject.tag = "Table";
			ControlsOn ();
			
		}
		if (levelno == 3) {
			GetComponent<LevelCutScenes> ().Level3Second ();
		}
		if (levelno == 4) {
			GetComponent<LevelCutScenes> ().Level4Second ();
		}

		if (levelno == 5) {
			GetComponent<LevelCutScenes> ().Level5Second ();
		}

		if (levelno == 6) {
			GetComponent<LevelCutScenes> ().Level6Second ();
		}

		if (levelno == 7) {
			GetComponent<LevelCutScenes> ().Level7Second ();
		}

		if (levelno == 8) {
			GetComponent<dogsactive> ().germanshepherds.GetComponent<Running> ().Setting ();
		}
		
		info.gameObject.SetActive (true);
		Pause.gameObject.SetActive(true);
		infoBox.gameObject.SetActive (false);
		playerList [gameplay.count].tag = "Player";
		Time.timeScale =1;
		KeepTimming = false;
		StartCoroutine (MainCamOn ());
	}

	/********************
	 * EXERCISE LEVEL
	 *******************/
	private IEnumerator PlayExerciseLevel(){
		yield return new WaitForSeconds (2.0f);
		GetComponent<Exercise>().PlayExercise();
	}

	/********************
	 * ACTIVE MAIN CAM ONLY;
	 *******************/
	private IEnumerator MainCamOn(){
		// Turning the camera component off and back on 0.05 s later makes its OnDisable and
		// OnEnable run again.
		MainCam.GetComponent<VehicleCamera> ().enabled = false;
		yield return new WaitForSeconds (0.05f);
		MainCam.GetComponent<VehicleCamera> ().enabled = true;
	}
	/*********************
	 * Success Box
	 ********************/
	public void showSuccessBox(){
		ControlsOff ();
		// On the same GameObject this finds this component, so tempCheck is the current questId.
		// Quests 2 and 10 show the rate box; all others show the success box.
		int tempCheck = GetComponent<QuestManager> ().getQuestID ();
		if (tempCheck == 2 || tempCheck == 10) {
			rateBox.gameObject.SetActive (true);
		} else {
			successBox.gameObject.SetActive (true);
		}
		Time.timeScale = 0.001f;
	}

	/// <summary>
	/// Undoes showSuccessBox's near-freeze and closes both boxes before startNext moves on.
	/// </summary>
	public void hideSuccessStartNext(){
		Time.timeScale = 1;
		successBox.gameObject.SetActive (false);
		rateBox.gameObject.SetActive (false);
		startNext();
	}
	public void showEat(){
		// Looks up the player controller again on each call instead of relying on the reference
		// found in Start.
		playerClass = FindObjectOfType(typeof(PlayerInputControllerC)) as PlayerInputControllerC;
		playerClass.eats = true;
		Eat.gameObject.SetActive (true);
	}
	public void hideEat(){
		Eat.gameObject.SetActive (false);
	}
	public void CloseInfoPanel(){
		if (levelno == 1 || levelno == 3 || levelno == 5) {
			GetComponent<LevelCutScenes> ().WhiteBoardPoint.gameObject.SetActive (true);
		}
		Time.timeScale = 1;
		WhiteBoard.gameObject.tag = "Nothing";
		Table.gameObject.tag = "Table";
		ControlsOn ();
		questInfoPanel.gameObject.SetActive (false);
	}
	/// <summary>
	/// Freezes time and sets both props to "Nothing" while the panel shows the Quests statement.
	/// CloseInfoPanel restores time and tags.
	/// </summary>
	public void OpenInfoPanel(){
		if (levelno == 1 || levelno == 3 || levelno == 5) {
			GetComponent<LevelCutScenes> ().WhiteBoardPoint.gameObject.SetActive (false);
		}
		Time.timeScale = 0;
		WhiteBoard.gameObject.tag = "Nothing";
		Table.gameObject.tag = "Nothing";
		Play_ButtonClickSound ();
		Pause.gameObject.SetActive(false);
		info.gameObject.SetActive (false);

		questInfoPanel.gameObject.SetActive (true);
		questInfoPanel.GetComponentInChildren<Text> ().text = GetComponent<Quests> ().getStatement ();
	}
	public void RateusPanel(){
		RateUSOnFailed.gameObject.SetActive (true);
	}
	public void ResumeRateusFailed(){
		RateUSOnFailed.gameObject.SetActive (false);
	}
	/// <summary>
	/// Along with hiding the HUD objects, this disables the whole canvas and sets the WhiteBoard
	/// and Table tags to "Nothing".
	/// </summary>
	public void ControlsOff(){
		WhiteBoard.gameObject.tag = "Nothing";
		Table.gameObject.tag = "Nothing";
		CFPP.gameObject.SetActive (false);
		Joystick.gameObject.SetActive (false);
		Scorebar.gameObject.SetActive (false);
		Healthbar.gameObject.SetActive (false);
		Pause.gameObject.SetActive(false);
		info.gameObject.SetActive (false);
		canvas.GetComponent<Canvas> ().enabled = false;
	}
	/// <summary>
	/// Not an exact inverse of ControlsOff. Joystick and Healthbar stay hidden, Scorebar and CFPP
	/// are left as they are, and the Table tag is left for callers to restore.
	/// </summary>
	public void ControlsOn(){
		WhiteBoard.gameObject.tag ="MultipleChoice";
		Pause.gameObject.SetActive(true);
		info.gameObject.SetActive (true);
		Joystick.gameObject.SetActive (false);
		Healthbar.gameObject.SetActive (false);
		canvas.GetComponent<Canvas> ().enabled = true;
	}
	private void Play_ButtonClickSound(){
		GetComponent<AudioSource> ().PlayOneShot (ButtonSound,0.7f);
	}
	public void Cameraoff(){
		Invoke ("CameraOff", 1);
	}
	public void CloseFirstKick(){
	}
	public void OnLevelSelection(){
		StartCoroutine (OnlevelSelectionDelay());
	}
	/// <summary>
	/// Starts the fade, then after 1 s re-enables the canvas and shows the level selection panel.
	/// </summary>
	private IEnumerator OnlevelSelectionDelay () {
		GetComponent<Fadeinout> ().Enter ();
		yield return new WaitForSeconds (1.0f);
		canvas.GetComponent<Canvas> ().enabled = true;
		LevelSelectionPanel.gameObject.SetActive (true);
	}
	public void MultipleChoiceStart(){
		StartCoroutine (MultipleChoiceStartDelay());
	}
	/// <summary>
	/// Follows the same fade-then-show order, then asks MultipleChoice for its first question once
	/// the panel is visible.
	/// </summary>
	private IEnumerator MultipleChoiceStartDelay () {
		GetComponent<Fadeinout> ().Enter ();
		yield return new WaitForSeconds (1.0f);
		canvas.GetComponent<Canvas> ().enabled = true;
		MultipleChoicePanel.gameObject.SetActive (true);
		GetComponent<MultipleChoice> ().Question ();
	}
	/// <summary>
	/// Hides the six class roots. School and the other props are left as they are.
	/// </summary>
	public void ClassOff(){
		Front.gameObject.SetActive (false);
		ChemistryClass.gameObject.SetActive (false);
		MultipleChioceClass.gameObject.SetActive (false);
		OutSide.gameObject.SetActive (false);
		ExerciseClass.gameObject.SetActive (false);
		DanceClass.gameObject.SetActive (false);
	}
	public void NotifyPanelOff(){
		StartCoroutine (NotifyOff ());

	}
	/// <summary>
	/// Hides the panel and clears its text 2 s after NotifyPanelOff is called.
	/// </summary>
	private IEnumerator NotifyOff(){
		yield return new WaitForSeconds(2);
		NotifyPanel.gameObject.SetActive (false);
		NotifyText.text = string.Empty;
	}
}
