/*
 * Plays each level's scripted cutscenes as coroutines, started through the public LevelN and
 * LevelNSecond methods. The intro sequences switch off player controls through QuestManager, then
 * show one or two cutscene camera objects in turn, with timed waits and Fadeinout fades between
 * them. Most intros then pass control to QuestManager.showInfoBox with the statement from Quests.
 * The second sequences play a teacher dialogue by swapping the teacher and hero canvases while
 * writing lines into QuestManager.NotifyText, then set up the level's activity and switch controls
 * back on. QuestManager, Quests, Fadeinout, Exercise and AudioSource are all looked up on this
 * same GameObject, so they must be attached beside this component.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelCutScenes : MonoBehaviour
{
    public GameObject Hero;
    public Animator HeroAnim;
    /// <summary>
    /// The CinemachineBrain that CinemachineEnable and CinemachineDisable switch on and off is
    /// looked up on this object.
    /// </summary>
    public GameObject MainCam;
    public GameObject HeroCanvas;

    /// <summary>
    /// Only this clip's name is used. It is passed to Animator.Play on each teacher animator, so
    /// every teacher controller needs a state with exactly that name.
    /// </summary>
    public AnimationClip TalkingAnimation;

    public GameObject Level0BusModel;
    /// <summary>
    /// Needs at least two entries: index 0 is the opening bus shot and index 1 is the shot used
    /// once the kids appear.
    /// </summary>
    public GameObject[] Level0Cameras;
    /// <summary>
    /// Hidden until after the first fade of the level 0 sequence and hidden again when it ends.
    /// </summary>
    public GameObject[] Level0Kids;

    /// <summary>
    /// Levels 1, 3, 5 and 7 use only index 0 of their camera arrays, while levels 0, 2, 4, 6 and 8
    /// need indices 0 and 1.
    /// </summary>
    public GameObject[] Level1Cameras;
    public GameObject TeacherLevel1Canvas;
    public Animator TeacherLevel1Animator;
    /// <summary>
    /// Shared marker that is enabled near the end of the level 1, 3 and 5 dialogues, just before
    /// the whiteboard is retagged.
    /// </summary>
    public GameObject WhiteBoardPoint;

    public GameObject[] Level2Cameras;
    /// <summary>
    /// Level2Models1 is visible during the first level 2 shot and is swapped for Level2Models2
    /// after the fade. Each entry in Level2Animator gets its "run" bool set at the start.
    /// </summary>
    public GameObject[] Level2Models1;
    public Animator[] Level2Animator;
    public GameObject[] Level2Models2;

    public GameObject TablePoint;

    public GameObject[] Level3Cameras;
    public GameObject TeacherLevel3Canvas;
    public Animator TeacherLevel3Animator;

    public GameObject[] Level4Cameras;
    public GameObject TeacherLevel4Canvas;
    public Animator TeacherLevel4Animator;

    public GameObject[] Level5Cameras;
    public GameObject TeacherLevel5Canvas;
    public Animator TeacherLevel5Animator;

    public GameObject[] Level6Cameras;
    public GameObject TeacherLevel6Canvas;
    public Animator TeacherLevel6Animator;

    public GameObject[] Level7Cameras;
    public GameObject TeacherLevel7Canvas;
    public Animator TeacherLevel7Animator;

    /// <summary>
    /// Ball and PlayerPosition are used only by the level 7 dialogue, which sets up the ball's
    /// ThrowBall and moves Hero onto PlayerPosition.
    /// </summary>
    public GameObject Ball;
    public GameObject PlayerPosition;
    public GameObject[] Level8Cameras;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Enabling the brain lets Cinemachine drive the main camera from the active virtual camera,
    /// and CinemachineDisable stops that. Both methods look the brain up on every call, so MainCam
    /// must carry one or the assignment throws.
    /// </summary>
    public void CinemachineEnable()
    {
        MainCam.GetComponent<Cinemachine.CinemachineBrain>().enabled = true;
    }
    public void CinemachineDisable()
    {
        MainCam.GetComponent<Cinemachine.CinemachineBrain>().enabled = false;
    }
    public void Level0()
    {
        // StartCoroutine only schedules the sequence, so this returns at once while the cutscene
        // runs for about ten seconds.
        StartCoroutine(level0CutScene());
    }
    IEnumerator level0CutScene()
    {
        // At 0 s the bus and first camera appear. At 4 s a fade starts. At 5 s the kids appear,
        // the bus's MoveForward is cleared and the view cuts to the second camera. At 9 s another
        // fade starts, and at 10 s everything is hidden and controls return.
        Level0BusModel.gameObject.SetActive(true);
        GetComponent<QuestManager>().ControlsOff();
        Level0Cameras[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        GetComponent<Fadeinout>().Enter();
        // The one-second wait after each Enter call places the swaps of cameras and models after
        // the fade has started.
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < Level0Kids.Length; i++)
        {
            Level0Kids[i].gameObject.SetActive(true);
        }
        Level0BusModel.GetComponent<ObjectMove>().MoveForward = false;
        Level0Cameras[1].gameObject.SetActive(true);
        Level0Cameras[0].gameObject.SetActive(false);
        yield return new WaitForSeconds(4f);
        GetComponent<Fadeinout>().Enter();
        yield return new WaitForSeconds(1f);
        Level0Cameras[1].gameObject.SetActive(false);
        Level0BusModel.gameObject.SetActive(false);

        for (int i = 0; i < Level0Kids.Length; i++)
        {
            Level0Kids[i].gameObject.SetActive(false);
        }
        // Unlike the other intro sequences, level 0 opens no info box and turns controls back on
        // itself.
        GetComponent<QuestManager>().ControlsOn();
    }
    public void Level1()
    {
        StartCoroutine(level1CutScene());
    }
    IEnumerator level1CutScene()
    {
        // Controls are switched off here and are not restored in this coroutine. After the
        // 4-second shot, control passes to showInfoBox with the current statement and
        // QuestManager.questId.
        GetComponent<QuestManager>().ControlsOff();
        Level1Cameras[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        Level1Cameras[0].gameObject.SetActive(false);
        GetComponent<QuestManager>().showInfoBox(GetComponent<Quests>().getStatement(), GetComponent<QuestManager>().questId);
    }
    public void Level1Second()
    {
        StartCoroutine(level1SecondCutScene());
    }
    /// <summary>
    /// Each step lasts 2 s: the teacher's first line at 0 s, the second at 2 s, the hero's reply at
    /// 4 s, the whiteboard setup at 6 s and controls back at 8 s. This routine never calls
    /// ControlsOff; it only calls ControlsOn at the end.
    /// </summary>
    IEnumerator level1SecondCutScene()
    {
        TeacherLevel1Canvas.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyPanel.gameObject.SetActive(true);
        TeacherLevel1Animator.Play(TalkingAnimation.name);
        GetComponent<QuestManager>().NotifyText.text = "Welcome to the General Knowledge Class";
        yield return new WaitForSeconds(2f);
        TeacherLevel1Animator.Play(TalkingAnimation.name);
        GetComponent<QuestManager>().NotifyText.text = "Touch the White Board to Start the Quiz";
        yield return new WaitForSeconds(2f);
        TeacherLevel1Canvas.gameObject.SetActive(false);
        HeroCanvas.gameObject.SetActive(true);
        // The same NotifyText carries the hero's reply, so only the canvas swap above separates
        // the two speakers.
        GetComponent<QuestManager>().NotifyText.text = "Ok Madam";
        GetComponent<QuestManager>().NotifyPanelOff();
        yield return new WaitForSeconds(2f);
        WhiteBoardPoint.gameObject.SetActive(true);
        HeroCanvas.gameObject.SetActive(false);
        // Assigning a tag that is not defined in the project's tag list throws, so
        // "MultipleChoice" must exist there.
        GetComponent<QuestManager>().WhiteBoard.gameObject.tag = "MultipleChoice";
        yield return new WaitForSeconds(2f);
        GetComponent<QuestManager>().ControlsOn();
    }
    public void Level2()
    {
        StartCoroutine(level2CutScene());
    }
    /// <summary>
    /// The models run under camera 0 for 4 s, then a fade starts. At 5 s the first set of models is
    /// hidden and the second set is shown under camera 1. At 9 s that camera is hidden and the info
    /// box opens.
    /// </summary>
    IEnumerator level2CutScene()
    {
        GetComponent<QuestManager>().ControlsOff();
        for (int i = 0; i < Level2Models1.Length; i++)
        {
            Level2Models1[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < Level2Animator.Length; i++)
        {
            Level2Animator[i].SetBool("run", true);
        }

        Level2Cameras[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        GetComponent<Fadeinout>().Enter();
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < Level2Models1.Length; i++)
        {
            Level2Models1[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < Level2Models2.Length; i++)
        {
            Level2Models2[i].gameObject.SetActive(true);
        }
        Level2Cameras[0].gameObject.SetActive(false);
        Level2Cameras[1].gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        Level2Cameras[1].gameObject.SetActive(false);
        GetComponent<QuestManager>().showInfoBox(GetComponent<Quests>().getStatement(), GetComponent<QuestManager>().questId);
    }
    public void Level3()
    {
        StartCoroutine(level3CutScene());
    }
    IEnumerator level3CutScene()
    {
        // Same flow as the level 1 intro, using the level 3 camera.
        GetComponent<QuestManager>().ControlsOff();
        Level3Cameras[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        Level3Cameras[0].gameObject.SetActive(false);
        GetComponent<QuestManager>().showInfoBox(GetComponent<Quests>().getStatement(), GetComponent<QuestManager>().questId);
    }
    public void Level3Second()
    {
        StartCoroutine(level3SecondCutScene());
    }
    /// <summary>
    /// Same dialogue and whiteboard setup as level 1, with the level 3 teacher and the math-class
    /// text.
    /// </summary>
    IEnumerator level3SecondCutScene()
    {
        TeacherLevel3Canvas.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyPanel.gameObject.SetActive(true);
        TeacherLevel3Animator.Play(TalkingAnimation.name);
        GetComponent<QuestManager>().NotifyText.text = "Welcome to the Math Class";
        yield return new WaitForSeconds(2f);
        TeacherLevel3Animator.Play(TalkingAnimation.name);
        GetComponent<QuestManager>().NotifyText.text = "Touch the White Board to Start the Quiz";
        yield return new WaitForSeconds(2f);
        TeacherLevel3Canvas.gameObject.SetActive(false);
        HeroCanvas.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyText.text = "Ok madam";
        GetComponent<QuestManager>().NotifyPanelOff();
        yield return new WaitForSeconds(2f);
        WhiteBoardPoint.gameObject.SetActive(true);
        HeroCanvas.gameObject.SetActive(false);
        GetComponent<QuestManager>().WhiteBoard.gameObject.tag = "MultipleChoice";
        yield return new WaitForSeconds(2f);
        GetComponent<QuestManager>().ControlsOn();
    }
    public void Level4()
    {
        StartCoroutine(level4CutScene());
    }
    /// <summary>
    /// Two 4-second shots, then a fade and a one-second wait before the info box, about 9 s in all.
    /// </summary>
    IEnumerator level4CutScene()
    {
        GetComponent<QuestManager>().ControlsOff();
        Level4Cameras[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        Level4Cameras[0].gameObject.SetActive(false);
        Level4Cameras[1].gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        GetComponent<Fadeinout>().Enter();

        yield return new WaitForSeconds(1f);
        Level4Cameras[1].gameObject.SetActive(false);
        GetComponent<QuestManager>().showInfoBox(GetComponent<Quests>().getStatement(), GetComponent<QuestManager>().questId);
    }
    public void Level4Second()
    {
        StartCoroutine(level4SecondCutScene());
    }
    /// <summary>
    /// The teacher speaks at 0 s and 2 s, the hero replies at 4 s, and the teacher returns at 6 s
    /// with the dance instruction. The camera Switch is set at 8 s, and at 10 s the exercise, music
    /// and controls start.
    /// </summary>
    IEnumerator level4SecondCutScene()
    {
        TeacherLevel4Canvas.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyPanel.gameObject.SetActive(true);
        TeacherLevel4Animator.Play(TalkingAnimation.name);
        GetComponent<QuestManager>().NotifyText.text = "Welcome to the Dance Class";
        yield return new WaitForSeconds(2f);
        TeacherLevel4Animator.Play(TalkingAnimation.name);
        GetComponent<QuestManager>().NotifyText.text = "Here We Will Learn About Dancing";
        yield return new WaitForSeconds(2f);
        TeacherLevel4Canvas.gameObject.SetActive(false);
        HeroCanvas.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyText.text = "Ok madam";
        yield return new WaitForSeconds(2f);
        HeroCanvas.gameObject.SetActive(false);
        TeacherLevel4Canvas.gameObject.SetActive(true);
        TeacherLevel4Animator.Play(TalkingAnimation.name);
        GetComponent<QuestManager>().NotifyText.text = "Press the Buttons To Dance";
        // NotifyPanelOff is called only after the last teacher line, not straight after the hero's
        // reply as in the quiz dialogues.
        GetComponent<QuestManager>().NotifyPanelOff();

        yield return new WaitForSeconds(2f);
        TeacherLevel4Canvas.gameObject.SetActive(false);
        HeroCanvas.gameObject.SetActive(false);
        // Switch is written through QuestManager's MainCam reference rather than this component's
        // MainCam field, two seconds before the exercise begins.
        GetComponent<QuestManager>().MainCam.GetComponent<VehicleCamera>().Switch = 3;
        yield return new WaitForSeconds(2f);
        GetComponent<Exercise>().PlayExercise();
        // The AudioSource on this object gets its clip replaced, so anything it was playing gives
        // way to the dance music.
        GetComponent<AudioSource>().clip = GetComponent<QuestManager>().DanceBgSound;
        GetComponent<AudioSource>().Play();
        GetComponent<QuestManager>().ControlsOn();
    }
    public void Level5()
    {
        StartCoroutine(level5CutScene());
    }
    IEnumerator level5CutScene()
    {
        GetComponent<QuestManager>().ControlsOff();
        Level5Cameras[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        Level5Cameras[0].gameObject.SetActive(false);
        GetComponent<QuestManager>().showInfoBox(GetComponent<Quests>().getStatement(), GetComponent<QuestManager>().questId);
    }
    public void Level5Second()
    {
        StartCoroutine(level5SecondCutScene());
    }
    IEnumerator level5SecondCutScene()
    {
        TeacherLevel5Canvas.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyPanel.gameObject.SetActive(true);
        TeacherLevel5Animator.Play(TalkingAnimation.name);
        GetComponent<QuestManager>().NotifyText.text = "Welcome to the English Class";
        yield return new WaitForSeconds(2f);
        TeacherLevel5Animator.Play(TalkingAnimation.name);
        GetComponent<QuestManager>().NotifyText.text = "Touch the White Board to Start the Quiz";
        yield return new WaitForSeconds(2f);
        TeacherLevel5Canvas.gameObject.SetActive(false);
        HeroCanvas.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyText.text = "Ok madam";
        GetComponent<QuestManager>().NotifyPanelOff();
        yield return new WaitForSeconds(2f);
        WhiteBoardPoint.gameObject.SetActive(true);
        HeroCanvas.gameObject.SetActive(false);
        GetComponent<QuestManager>().WhiteBoard.gameObject.tag = "MultipleChoice";
        yield return new WaitForSeconds(2f);
        GetComponent<QuestManager>().ControlsOn();
    }
    public void Level6()
    {
        StartCoroutine(level6CutScene());
    }
    /// <summary>
    /// Same two-shot-and-fade flow as level 4, using the level 6 cameras.
    /// </summary>
    IEnumerator level6CutScene()
    {
        GetComponent<QuestManager>().ControlsOff();
        Level6Cameras[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        Level6Cameras[0].gameObject.SetActive(false);
        Level6Cameras[1].gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        GetComponent<Fadeinout>().Enter();
        yield return new WaitForSeconds(1f);
        Level6Cameras[1].gameObject.SetActive(false);
        GetComponent<QuestManager>().showInfoBox(GetComponent<Quests>().getStatement(), GetComponent<QuestManager>().questId);
    }
    public void Level6Second()
    {
        StartCoroutine(level6SecondCutScene());
    }
    /// <summary>
    /// Same timing and steps as the level 4 dialogue, with exercise text and ExerciseBgSound in
    /// place of the dance ones.
    /// </summary>
    IEnumerator level6SecondCutScene()
    {
        TeacherLevel6Canvas.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyPanel.gameObject.SetActive(true);
        TeacherLevel6Animator.Play(TalkingAnimation.name);
        GetComponent<QuestManager>().NotifyText.text = "Welcome to the Exercise Class";
        yield return new WaitForSeconds(2f);
        TeacherLevel6Animator.Play(TalkingAnimation.name);
        GetComponent<QuestManager>().NotifyText.text = "Here We Will Learn About Exercise";
        yield return new WaitForSeconds(2f);
        TeacherLevel6Canvas.gameObject.SetActive(false);
        HeroCanvas.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyText.text = "Ok madam";
        yield return new WaitForSeconds(2f);
        HeroCanvas.gameObject.SetActive(false);
        TeacherLevel6Canvas.gameObject.SetActive(true);
        TeacherLevel6Animator.Play(TalkingAnimation.name);
        GetComponent<QuestManager>().NotifyText.text = "Press the Buttons To Exercise";
        GetComponent<QuestManager>().NotifyPanelOff();
        yield return new WaitForSeconds(2f);
        TeacherLevel6Canvas.gameObject.SetActive(false);
        HeroCanvas.gameObject.SetActive(false);
        GetComponent<QuestManager>().MainCam.GetComponent<VehicleCamera>().Switch = 3;
        yield return new WaitForSeconds(2f);
        GetComponent<Exercise>().PlayExercise();
        GetComponent<AudioSource>().clip = GetComponent<QuestManager>().ExerciseBgSound;
        GetComponent<AudioSource>().Play();
        GetComponent<QuestManager>().ControlsOn();
    }
    public void Level7()
    {
        StartCoroutine(level7CutScene());
    }
    IEnumerator level7CutScene()
    {
        GetComponent<QuestManager>().ControlsOff();
        Level7Cameras[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        Level7Cameras[0].gameObject.SetActive(false);
        GetComponent<QuestManager>().showInfoBox(GetComponent<Quests>().getStatement(), GetComponent<QuestManager>().questId);
    }
    public void Level7Second()
    {
        StartCoroutine(level7SecondCutScene());
    }
    IEnumerator level7SecondCutScene()
    {
        // One teacher line at 0 s, the hero's reply at 2 s, the panel off at 4 s and a fade at 5
        // s. At 6 s the ball is set up and the hero moved, and at 7 s the camera is reset and
        // controls return.
        TeacherLevel7Canvas.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyPanel.gameObject.SetActive(true);
        TeacherLevel7Animator.Play(TalkingAnimation.name);
        GetComponent<QuestManager>().NotifyText.text = "Match the Green Bar to put the Ball";
        yield return new WaitForSeconds(2f);
        TeacherLevel7Canvas.gameObject.SetActive(false);
        HeroCanvas.gameObject.SetActive(true);
        GetComponent<QuestManager>().NotifyText.text = "Ok Sir";
        yield return new WaitForSeconds(2f);
        HeroCanvas.gameObject.SetActive(false);
        GetComponent<QuestManager>().NotifyPanelOff();
        
        yield return new WaitForSeconds(1f);
        GetComponent<Fadeinout>().Enter();
        yield return new WaitForSeconds(1f);
        // The ball setup and the hero's move both happen one second after the fade starts.
        Ball.GetComponent<ThrowBall>().Setting(6, 4);
        // Copying both position and rotation puts the hero exactly on the PlayerPosition marker,
        // facing the way it faces.
        Hero.transform.position = PlayerPosition.transform.position;
        Hero.transform.rotation = PlayerPosition.transform.rotation;
        yield return new WaitForSeconds(1f);
        // These camera values are written directly, and nothing in this class restores them after
        // level 7.
        GetComponent<QuestManager>().MainCam.GetComponent<Camera>().fieldOfView = 60;
        GetComponent<QuestManager>().MainCam.GetComponent<VehicleCamera>().distance = -0.5f;
        GetComponent<QuestManager>().MainCam.GetComponent<VehicleCamera>().height = 1;
        GetComponent<QuestManager>().MainCam.GetComponent<VehicleCamera>().Angle = -7;
        GetComponent<QuestManager>().ControlsOn();
    }
    public void Level8()
    {
        StartCoroutine(level8CutScene());
    }
    IEnumerator level8CutScene()
    {
        // Camera 0 holds for 4 s and camera 1 for 2 s, then a fade starts, and one second later
        // the info box opens.
        GetComponent<QuestManager>().ControlsOff();
        Level8Cameras[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        Level8Cameras[0].gameObject.SetActive(false);
        Level8Cameras[1].gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        GetComponent<Fadeinout>().Enter();
        yield return new WaitForSeconds(1f);
        Level8Cameras[1].gameObject.SetActive(false);
        GetComponent<QuestManager>().showInfoBox(GetComponent<Quests>().getStatement(), GetComponent<QuestManager>().questId);
        // Unlike the intros of levels 1 to 7, controls are switched back on right after
        // showInfoBox is called.
        GetComponent<QuestManager>().ControlsOn();
    }
}
