// The host's builder for "MainScene": one object carries QuestManager and the level scripts, the
// rest are the objects they name. The quiz questions, exercise sequences and formulas are the
// scene's data, in their plainest form.
using System.Collections.Generic;
using Cinemachine;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static class MainScene
{
    public static void Build()
    {
        // Besides its own camera, the main camera carries the vehicle camera script and the
        // Cinemachine brain, so both work from this one camera.
        Camera cam = MainCamera(0, 2, -10);
        cam.gameObject.AddComponent<VehicleCamera>();
        cam.gameObject.AddComponent<CinemachineBrain>();

        GameObject gm = O("QuestManager");
        gm.AddComponent<AudioSource>();
        QuestManager qm = gm.AddComponent<QuestManager>();
        gm.AddComponent<Quests>();
        dogsactive dogs = gm.AddComponent<dogsactive>();
        LevelCutScenes cuts = gm.AddComponent<LevelCutScenes>();
        gm.AddComponent<TouchObjects>();
        MultipleChoice quiz = gm.AddComponent<MultipleChoice>();
        ChemistryPracticle lab = gm.AddComponent<ChemistryPracticle>();
        Exercise exercise = gm.AddComponent<Exercise>();
        Fadeinout fade = gm.AddComponent<Fadeinout>();
        ChemistryLab formulas = gm.AddComponent<ChemistryLab>();
        // PlayerTriggerEvents calls GetComponent<QuestManager>() on its own object when a car
        // reaches the destination. It therefore reaches QuestManager only because both sit on this
        // same object.
        gm.AddComponent<PlayerTriggerEvents>();
        RespawnEnemy respawn = gm.AddComponent<RespawnEnemy>();
        qm.count = true;
        FootBallHitPoint football = gm.AddComponent<FootBallHitPoint>();

        // The HUD.
        GameObject canvas = O("Canvas");
        qm.canvas = canvas.AddComponent<Canvas>();
        fade.WhiteScreen = I("WhiteScreen", canvas);
        qm.pauseWindow = I("PauseWindow", canvas, false);
        // The pause text, info box button, failed text and the button-info and notify texts are
        // children of their panels, so they show and hide with them.
        qm.PauseText = T("PauseText", qm.pauseWindow.gameObject);
        qm.infoBox = Panel("InfoBox", canvas, false);
        qm.infoBoxOk = O("InfoBoxOk", qm.infoBox.gameObject).AddComponent<Button>();
        qm.successBox = I("SuccessBox", canvas, false);
        qm.rateBox = I("RateBox", canvas, false);
        qm.gameOver = I("GameOver", canvas, false);
        qm.FailedText = T("FailedText", qm.gameOver.gameObject);
        qm.SkipWindow = I("SkipWindow", canvas, false);
        qm.questInfoPanel = Panel("QuestInfoPanel", canvas, false);
        qm.RateUSOnFailed = I("RateUsOnFailed", canvas, false);
        qm.Eat = I("Eat", canvas, false);
        qm.EatBAR = I("EatBar", canvas);
        qm.gameOverPanel = Panel("GameOverPanel", canvas);
        qm.gameOverPanel.gameObject.AddComponent<Animation>();
        qm.timerLabel = T("TimerLabel", canvas, "Time");
        // TimerText and timerText are given the same Text, so a write through either field lands
        // in one label.
        qm.TimerText = qm.timerText = T("Timer", canvas);
        qm.ScoreText = T("Score", canvas);
        qm.Scorebar = O("ScoreBar", canvas);
        qm.Healthbar = O("HealthBar", canvas);
        qm.Pause = O("Pause", canvas);
        qm.info = O("Info", canvas);
        qm.Joystick = O("Joystick", canvas);
        qm.CFPP = O("CFPP", canvas);
        qm.MiniMap = O("MiniMap", canvas);
        qm.ButtoninfoPanel = O("ButtonInfoPanel", canvas);
        qm.ButtoninfoText = T("ButtonInfoText", qm.ButtoninfoPanel);
        qm.NotifyPanel = O("NotifyPanel", canvas);
        qm.NotifyText = T("NotifyText", qm.NotifyPanel);
        qm.LevelSelectionPanel = O("LevelSelectionPanel", canvas, active: false);
        qm.MultipleChoicePanel = O("MultipleChoicePanel", canvas, active: false);
        qm.panel = I("TargetsPanel", canvas);
        // These five names are every distinct target name that Quests lists, in the order they
        // first appear. Each quest target thus has an inactive child of that name under the
        // targets panel.
        string[] icons = { "Door", "Success", "SuccessDestination", "Parking", "Target" };
        qm.animals = new GameObject[icons.Length];
        for (int i = 0; i < icons.Length; i++)
        {
            qm.animals[i] = O(icons[i], qm.panel.gameObject, 90, 0, 0, active: false);
            qm.animals[i].AddComponent<Text>();
        }
        qm.ButtonSound = new AudioClip("Button");
        qm.successSound = new AudioClip("Success");
        qm.failureSound = new AudioClip("Failure");
        qm.DanceBgSound = new AudioClip("DanceMusic");
        qm.ExerciseBgSound = new AudioClip("ExerciseMusic");
        // Only the minimap is in dogsactive.components, so disableComponents and enableComponents
        // hide and show just that one HUD part during cut-scenes.
        dogs.components = new[] { qm.MiniMap };

        // The hero.
        GameObject hero = O("Hero", null, 0, 0, 20, "Player");
        hero.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
        hero.AddComponent<StatusC>();
        Animator heroAnim = Anim("HeroModel", hero);
        hero.AddComponent<PlayerMecanimAnimationC>().animator = heroAnim;
        hero.AddComponent<PlayerCollisionOtherObjects>().Hero = hero;
        MoveNext walk = hero.AddComponent<MoveNext>();
        // Every player list holds the hero alone. getActivePlayer returns the hero while it is
        // active and null otherwise. gameplay.count starts at 0, and 0 is the one index these
        // arrays and the arrow array below hold.
        qm.players = qm.playerList = dogs.players = new[] { hero };
        qm.Player = cuts.Hero = exercise.Hero = hero;
        cuts.HeroAnim = exercise.Anim = heroAnim;
        cuts.MainCam = qm.MainCam = football.MainCam = cam.gameObject;
        cuts.HeroCanvas = O("HeroCanvas", canvas, active: false);
        cuts.TalkingAnimation = new AnimationClip("Talking");
        // One arrow, matching the single entry in the player lists.
        qm.arrow = new[] { O("Arrow", hero, 0, 3, 0) };
        qm.arrow[0].AddComponent<ArrowS>();

        // Where each level puts the hero, its enemies and models.
        GameObject world = O("World");
        // Twelve zones and enemy groups, eleven level models (one per quest id 0 to 10 in Quests)
        // and nine cut-scene models, all under World.
        qm.zonePositions = Many("Zone", world, 12);
        // Every zone is moved to (0, 0, 20), so each level starts the hero from the same point.
        foreach (GameObject zone in qm.zonePositions) zone.transform.position = new Vector3(0, 0, 20);
        qm.ZoneEnimies = Many("ZoneEnemies", world, 12);
        qm.LevelModels = Many("LevelModel", world, 11, false);
        qm.LevelCutSceneModels = Many("CutSceneModel", world, 9, false);
        qm.CutSceneCam = O("CutSceneCam", world);
        // StartCutscene on this object switches it on and starts a coroutine that switches it off
        // again after sceneTime seconds.
        qm.CutSceneCam.AddComponent<CutsceneManager>();
        qm.DirectionLight = O("DirectionLight", world);
        qm.Bag = O("Bag", world);
        qm.SpawnPosition = O("SpawnPosition", world);

        // Level 0: the school door and the way in.
        qm.School = O("School");
        qm.Front = O("Front");
        // Two objects carry the "Door" tag: the animated MainDoor, whose animator starts disabled,
        // and the trigger named "Door", which is the name quest 0 counts.
        GameObject door = Box("MainDoor", qm.School, 6, 2, 5, "Door");
        Anim(door).enabled = false;
        Box("LevelSelection", qm.School, -6, 2, 5, "LevelSelection");
        GameObject doorPoint = O("DoorPoint", qm.School, 10, 0, 40);
        GameObject point = Box("NextPoint", qm.School, 10, 1, 20, "NextPoint", true);
        // The hero's MoveNext is aimed at NextPoint, and NextPoint's NextActivate is aimed at
        // DoorPoint. The walk-in path therefore runs hero, NextPoint, DoorPoint.
        point.AddComponent<NextActivate>().Target = doorPoint.transform;
        Box("Door", qm.School, 10, 1, 30, "Door", true);
        walk.Target = point.transform;
        cuts.Level0BusModel = O("Bus", world, active: false);
        cuts.Level0BusModel.AddComponent<ObjectMove>();
        cuts.Level0Cameras = Many("Level0Camera", world, 2, false);
        cuts.Level0Kids = Many("Level0Kid", world, 3, false);

        // The quiz classes (levels 1, 3 and 5).
        qm.MultipleChioceClass = O("MultipleChoiceClass", active: false);
        // The white board and, below, the lab table use the tag "Nothing", the same default tag
        // Element gives to chemicals that have no tag of their own.
        qm.WhiteBoard = Box("WhiteBoard", qm.MultipleChioceClass, 0, 5, 5, "Nothing");
        cuts.WhiteBoardPoint = O("WhiteBoardPoint", qm.MultipleChioceClass, active: false);
        cuts.Level1Cameras = Many("Level1Camera", world, 1, false);
        cuts.Level3Cameras = Many("Level3Camera", world, 1, false);
        cuts.Level5Cameras = Many("Level5Camera", world, 1, false);
        cuts.TeacherLevel1Canvas = O("TeacherLevel1Canvas", canvas, active: false);
        cuts.TeacherLevel3Canvas = O("TeacherLevel3Canvas", canvas, active: false);
        cuts.TeacherLevel5Canvas = O("TeacherLevel5Canvas", canvas, active: false);
        cuts.TeacherLevel1Animator = Anim("Teacher1", world);
        cuts.TeacherLevel3Animator = Anim("Teacher3", world);
        cuts.TeacherLevel5Animator = Anim("Teacher5", world);
        GameObject quizPanel = qm.MultipleChoicePanel;
        // Slot 0 holds the question, slots 1 to 4 hold options A to D, slot 5 the count of correct
        // answers and slot 6 the count needed to win.
        quiz.DisplayQuestion = new Text[7];
        quiz.DisplayQuestion[0] = T("Question", quizPanel);
        string[] options = { "OptionA", "OptionB", "OptionC", "OptionD" };
        for (int i = 0; i < 4; i++)
        {
            quiz.DisplayQuestion[i + 1] = T(options[i], quizPanel);
            quiz.DisplayQuestion[i + 1].gameObject.AddComponent<Button>();
        }
        quiz.DisplayQuestion[5] = T("CorrectAnswers", quizPanel);
        quiz.DisplayQuestion[6] = T("AnswersToWin", quizPanel);
        quiz.QuestionNo = T("QuestionNo", quizPanel);
        quiz.Qst = O("Qst", quizPanel);
        quiz.CheckImage = new GameObject[4];
        // CheckImage[i] sits beside option i, in the same A to D order as DisplayQuestion[i + 1].
        for (int i = 0; i < 4; i++) quiz.CheckImage[i] = I("Check" + options[i], quizPanel).gameObject;
        quiz.Correct = new Sprite("Correct");
        quiz.Wrong = new Sprite("Wrong");
        quiz.choice = new MultipleChoice.Questions[45];
        // Each question asks a + b with a = i + 2 and b cycling 3 to 9. The four choices are
        // sum-1, sum+2, sum+1 and sum-2, with slot i % 4 swapped for the sum itself. For i = 0: 2
        // + 3 = 5, shown 5, 7, 6, 3, answer in A. For i = 5: 7 + 8 = 15, shown 14, 15, 16, 13,
        // answer in B.
        for (int i = 0; i < 45; i++)
        {
            int a = i + 2, b = i % 7 + 3, sum = a + b;
            int[] shown = { sum - 1, sum + 2, sum + 1, sum - 2 };
            // The three values left over all differ from the sum and from each other, so each
            // question offers four distinct choices and exactly one matches Answer.
            shown[i % 4] = sum;
            quiz.choice[i] = new MultipleChoice.Questions
            {
                name = "Q" + i, Ques = "What is " + a + " + " + b + " ?",
                OptionA = shown[0].ToString(), OptionB = shown[1].ToString(), OptionC = shown[2].ToString(), OptionD = shown[3].ToString(),
                Answer = sum.ToString()
            };
        }

        // The chemistry lab (level 2).
        qm.ChemistryClass = O("ChemistryClass", active: false);
        qm.Table = Box("Table", qm.ChemistryClass, 0, -1, 5, "Nothing");
        cuts.TablePoint = O("TablePoint", qm.ChemistryClass, active: false);
        cuts.Level2Cameras = Many("Level2Camera", world, 2, false);
        cuts.Level2Models1 = Many("Level2Kid", world, 2, false);
        cuts.Level2Models2 = Many("Level2Teacher", world, 1, false);
        // Each of the two lab kids gets its own animator here, in the same order as Level2Models1.
        cuts.Level2Animator = new[] { Anim(cuts.Level2Models1[0]), Anim(cuts.Level2Models1[1]) };
        lab.TableObject = O("LabTable", qm.ChemistryClass);
        // Four chemicals fill lab.Elements with the default tag. Water is tagged "Element3" and
        // kept in WaterObject. Sodium and potassium are tagged "Element4" and are held by no
        // field.
        lab.Elements = new[] { Element("Hcl", lab.TableObject, -6, 0), Element("H2SO4", lab.TableObject, -3, 0), Element("Iodine", lab.TableObject, 3, 0), Element("Zinc", lab.TableObject, 6, 0) };
        lab.WaterObject = Element("Water", lab.TableObject, 0, -3, "Element3");
        lab.Water2Object = O("Water2", lab.TableObject);
        lab.WaterBowl = O("WaterBowl", lab.TableObject);
        Element("Sodium", lab.TableObject, -6, -4, "Element4");
        Element("Potassium", lab.TableObject, 6, -4, "Element4");
        lab.Experiment1Objects = Many("Jar", lab.TableObject, 1);
        // Of the experiment sets, only the first starts active. The zinc and sodium sets start
        // hidden, as do the second black smoke, the third black smoke and the red smoke.
        lab.Experiment2Objects = Many("ZincSet", lab.TableObject, 4, false);
        lab.Experiment3Objects = Many("SodiumSet", lab.TableObject, 1, false);
        lab.SmokeWhite = O("SmokeWhite", lab.TableObject);
        lab.SmokeBlack = O("SmokeBlack", lab.TableObject);
        lab.SmokeBlack1 = O("SmokeBlack1", lab.TableObject, active: false);
        lab.SmokeBlack2 = O("SmokeBlack2", lab.TableObject, active: false);
        lab.SmokeRed = O("SmokeRed", lab.TableObject, active: false);
        lab.Fire = O("Fire", lab.TableObject);
        lab.Chemical = O("ChemicalLiquid", lab.TableObject);

        // The formula quiz.
        GameObject formulaPanel = O("FormulaPanel", canvas);
        formulas.Panel = formulaPanel;
        // The four formula texts are, in order, the formula number, the formula itself, the
        // correct count and the count needed to win.
        formulas.DisplayStatement = new[] { T("FormulaNo", formulaPanel), T("Formula", formulaPanel), T("FormulaCorrect", formulaPanel), T("FormulaToWin", formulaPanel) };
        GameObject shelf = O("FormulaShelf", world);
        string[] atoms = { "H", "O", "Na", "Cl" };
        formulas.AllElements = new GameObject[4];
        // AllElements is H, O, Na, Cl in that order. Each formula offers all four and marks two as
        // correct: H and O for water, Na and Cl for salt.
        for (int i = 0; i < 4; i++) formulas.AllElements[i] = Anim(atoms[i], shelf).gameObject;
        GameObject[] e = formulas.AllElements;
        formulas.Formula = new[]
        {
            new ChemistryLab.Formulas { name = "Water", Ques = "H2O", Elemt1 = e[0], Elemt2 = e[1], Elemt3 = e[2], Elemt4 = e[3], CorrectElemt1 = e[0], CorrectElemt2 = e[1] },
            new ChemistryLab.Formulas { name = "Salt", Ques = "NaCl", Elemt1 = e[0], Elemt2 = e[1], Elemt3 = e[2], Elemt4 = e[3], CorrectElemt1 = e[2], CorrectElemt2 = e[3] }
        };
        // MaxRange equals the number of entries in Formula, two.
        formulas.MinRange = 0;
        formulas.MaxRange = 2;
        formulas.ParticlePoint = shelf.transform;

        // The dance and exercise classes (levels 4 and 6).
        qm.ExerciseClass = O("ExerciseClass", active: false);
        qm.DanceClass = O("DanceClass", active: false);
        GameObject gym = O("Gym");
        cuts.Level4Cameras = Many("Level4Camera", world, 2, false);
        cuts.Level6Cameras = Many("Level6Camera", world, 2, false);
        cuts.TeacherLevel4Canvas = O("TeacherLevel4Canvas", canvas, active: false);
        cuts.TeacherLevel6Canvas = O("TeacherLevel6Canvas", canvas, active: false);
        cuts.TeacherLevel4Animator = Anim("Teacher4", gym);
        cuts.TeacherLevel6Animator = Anim("Teacher6", gym);
        exercise.Panel = O("ExercisePanel", canvas);
        // Three buttons and three step labels, one per step value "1" to "3" used by the sequences
        // below.
        exercise.ExerciseButtons = new[] { O("Button1", exercise.Panel), O("Button2", exercise.Panel), O("Button3", exercise.Panel) };
        exercise.ShowValue = new[] { T("Step1", exercise.Panel), T("Step2", exercise.Panel), T("Step3", exercise.Panel) };
        exercise.MissText = T("Misses", exercise.Panel);
        exercise.TimeFiller = I("TimeBar", exercise.Panel);
        exercise.KidAnim1 = Anim("DanceKid1", gym);
        exercise.KidAnim2 = Anim("DanceKid2", gym);
        exercise.KidAnim3 = Anim("ExerciseKid1", gym);
        exercise.KidAnim4 = Anim("ExerciseKid2", gym);
        string[] steps = { "1", "2", "3" };
        exercise.choice = new Exercise.Questions[10];
        // Each sequence uses the three steps once, rotated by i: i = 0 gives 1,2,3; i = 1 gives
        // 2,3,1; i = 2 gives 3,1,2; i = 3 repeats 1,2,3. Entries 0 to 5 alternate "Ex1" (even) and
        // "Ex2" (odd); entries 6 to 9 use "Dance".
        for (int i = 0; i < 10; i++)
            exercise.choice[i] = new Exercise.Questions
            {
                name = "Q" + i, First = steps[i % 3], Second = steps[(i + 1) % 3], Third = steps[(i + 2) % 3],
                AnimationName = i >= 6 ? "Dance" : i % 2 == 0 ? "Ex1" : "Ex2"
            };
        O("MissTarget", gym).AddComponent<OffObjects>();

        // The ball throw (level 7).
        GameObject court = O("Court");
        cuts.Level7Cameras = Many("Level7Camera", world, 1, false);
        cuts.TeacherLevel7Canvas = O("TeacherLevel7Canvas", canvas, active: false);
        cuts.TeacherLevel7Animator = Anim("Teacher7", court);
        cuts.PlayerPosition = O("ThrowPosition", court, 100, 0, -2);
        GameObject ball = O("Ball", court, 100, 1, 0);
        // The ball is shrunk to a fifth and gets a kinematic body, so it stays put until code
        // moves it.
        ball.transform.localScale = Vector3.one * 0.2f;
        ball.AddComponent<SphereCollider>();
        ball.AddComponent<Rigidbody>().isKinematic = true;
        ball.AddComponent<MeshRenderer>();
        ball.AddComponent<AudioSource>();
        ThrowBall thrower = ball.AddComponent<ThrowBall>();
        cuts.Ball = ball;
        // BallPosition is created at the ball's own coordinates, and the basket trigger sits below
        // BasketTarget at the same x and z.
        thrower.BallPosition = O("BallPosition", court, 100, 1, 0);
        thrower.Target = O("BasketTarget", court, 100, 5, 10);
        thrower.WrongThrowForceinX = 300;
        thrower.WrongThrowForceinY = 500;
        Box("Basket", court, 100, -0.4f, 10, "Goal", true);
        GameObject throwUi = O("ThrowUI", canvas);
        // All throw UI parts except the two counters start hidden.
        thrower.GoalImage = O("GoalImage", throwUi, active: false);
        thrower.ThrowImage = O("ThrowImage", throwUi, active: false);
        thrower.GoalText = T("GoalsLeft", throwUi);
        thrower.ThrowText = T("ThrowsLeft", throwUi);
        thrower.GoalImageEffect = O("GoalEffect", throwUi, active: false);
        thrower.MissedImageEffect = O("MissedEffect", throwUi, active: false);
        thrower.Scroll = O("ThrowBar", throwUi, active: false).AddComponent<Scrollbar>();
        thrower.HitButton = O("HitButton", throwUi, active: false);

        // The race (level 8).
        qm.OutSide = O("OutSide", active: false);
        cuts.Level8Cameras = Many("Level8Camera", world, 2, false);
        // The racer box is at once dogsactive's racer, the Running hero and the Hero every kid
        // runner follows, so all three refer to one object.
        GameObject racer = Box("Racer", qm.OutSide, 50, 0.5f, 0);
        racer.AddComponent<Rigidbody>().isKinematic = true;
        Running race = racer.AddComponent<Running>();
        dogs.germanshepherds = racer;
        race.Hero = racer;
        race.Anim = Anim("RacerModel", racer);
        race.Target = O("RacerEnd", qm.OutSide, 50, 0.5f, 25).transform;
        race.Positions = new List<GameObject>();
        race.LeftButton = O("Left", canvas);
        race.RightButton = O("Right", canvas);
        race.CountText = new GameObject[4];
        // Count0 to Count2 read "3", "2", "1" and Count3 reads "Go".
        for (int i = 0; i < 4; i++) race.CountText[i] = T("Count" + i, canvas, i < 3 ? (3 - i).ToString() : "Go").gameObject;
        race.Audience1 = Anim("Audience1", qm.OutSide);
        race.Audience2 = Anim("Audience2", qm.OutSide);
        race.Audience3 = Anim("Audience3", qm.OutSide);
        GameObject[] kids = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Kids stand at x 52, 54, 56 and 58, each with its own end point 25 along z at the
            // same x.
            kids[i] = Box("RaceKid" + (i + 1), qm.OutSide, 52 + 2 * i, 0.5f, 0);
            kids[i].AddComponent<Rigidbody>().isKinematic = true;
            KidRunning kid = kids[i].AddComponent<KidRunning>();
            kid.Speed = 1;
            kid.Hero = racer;
            kid.Anim = Anim("RaceKidModel" + (i + 1), kids[i]);
            kid.Target = O("RaceKidEnd" + (i + 1), qm.OutSide, 52 + 2 * i, 0.5f, 25).transform;
        }
        race.Kid1 = kids[0]; race.Kid2 = kids[1]; race.Kid3 = kids[2]; race.Kid4 = kids[3];
        // The finish lies at z 20, short of every end point at z 25, and is scaled 20 wide around
        // x 55 to cover the racer at x 50 and all four kids.
        GameObject finish = Box("Finish", qm.OutSide, 55, 0.5f, 20, "FinalNextPoint", true);
        finish.transform.localScale = new Vector3(20, 2, 1);

        // The football minigame.
        GameObject pitch = O("Pitch");
        GameObject footBall = O("FootBall", pitch, 295, 1, 0);
        footBall.transform.localScale = Vector3.one * 0.4f;
        footBall.AddComponent<SphereCollider>();
        footBall.AddComponent<BoxCollider>().isTrigger = true;
        footBall.AddComponent<Rigidbody>().isKinematic = true;
        footBall.AddComponent<TrailRenderer>();
        footBall.AddComponent<AudioSource>();
        BallKick kick = footBall.AddComponent<BallKick>();
        // The kick uses the same force, 5, on all three axes.
        kick.ThrowForceinX = kick.ThrowForceinY = kick.ThrowForceinZ = 5;
        kick.SpawnPosition = O("BallSpawn", pitch, 295, 1, 0);
        kick.Target = O("GoalTarget", pitch, 295, 5, 20).transform;
        kick.FalsePointRight = O("FalsePointRight", pitch, 330, 5, 20).transform;
        kick.FalsePointLeft = O("FalsePointLeft", pitch, 260, 5, 20).transform;
        // The kick starts with the right false point, at x 330; the left one is at x 260, either
        // side of the goal target at x 295.
        kick.FalsePoint = kick.FalsePointRight;
        GameObject goal = Box("Goal", pitch, 295, 4, 20, "Goal", true);
        goal.transform.localScale = new Vector3(8, 6, 8);
        // The net at the back of the goal: a scored ball stops against it, as against the keeper.
        Box("GoalNet", pitch, 295, 4, 23.5f, "Enemy").transform.localScale = new Vector3(8, 6, 3);
        GameObject keeper = Box("GoalKeeper", pitch, 305, 3, 16, "Enemy");
        keeper.transform.localScale = new Vector3(1, 3, 3);
        // This call comes before GetComponent<Animator> three lines down, which reads the keeper's
        // animator back for GoalKeeperAction.
        Anim(keeper);
        GoalKeeperAction keeperAction = keeper.AddComponent<GoalKeeperAction>();
        keeperAction.Football = footBall;
        keeperAction.GoalKeeper = keeper.GetComponent<Animator>();
        keeperAction.GoalKeeperStartPosition = O("KeeperStart", pitch, 305, 3, 16);
        GameObject footballer = O("Footballer", pitch, 293, 0, -2);
        Anim(footballer);
        footballer.AddComponent<FootBallPlayerAction>().Football = footBall;
        GameObject vehicle = Box("Vehicle", pitch, 295, 1, -10, "Vehicle");
        vehicle.transform.localScale = new Vector3(2, 1, 3);
        Rigidbody car = vehicle.AddComponent<Rigidbody>();
        car.isKinematic = true;
        // The vehicle body is kinematic with all position and rotation axes frozen.
        car.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
        GameObject[] parts = Many("VehiclePart", vehicle, 5);
        Many("VehiclePartChild", parts[0], 3);
        GameObject kickUi = O("KickUI", canvas);
        // One scrollbar is shared by three scripts: FootBallHitPoint, BallKick and
        // GoalKeeperAction. All three read the same bar.
        football.Scroll = kick.Scroll = keeperAction.Scroll = O("KickBar", kickUi).AddComponent<Scrollbar>();
        football.HitPoint = O("HitPoint", pitch, 295, 5, 20);
        football.FootBall = footBall;
        football.Vehicle = vehicle.transform;
        football.VehicleStartPosition = O("VehicleStart", pitch, 295, 1, -10);
        football.Hero = footballer.transform;
        football.Robot = Anim("Robot", pitch).transform;
        football.VehicleCanvas = O("VehicleCanvas", canvas, active: false).AddComponent<Canvas>();
        football.SpeedVehicle = O("SpeedBar", kickUi).AddComponent<Scrollbar>();
        // Both football cut-scene cameras start inactive; only the vehicle one carries a
        // Cinemachine virtual camera.
        football.CutSceneCam = O("VehicleCutSceneCam", pitch, active: false);
        football.CutSceneCam.AddComponent<CinemachineVirtualCamera>();
        football.CutSceneCamFootBall = O("FootBallCutSceneCam", pitch, active: false);
        kick.CutSceneCamera = O("KickCutSceneCam", pitch);
        kick.KickButton = new[] { O("Shoot", kickUi) };
        kick.Arrow = O("KickArrow", pitch);
        kick.Aim = O("Aim", kickUi);
        kick.Aim.AddComponent<Canvas>();
        kick.GoalText = O("GoalText", kickUi);
        kick.MissText = O("MissText", kickUi);
        kick.BallHitButton = O("VehicleShootBall", kickUi);
        kick.BallHitButtons = new[] { O("VehicleShootBall2", kickUi) };
        kick.FireWork = Host.Asset(() => O("FireWork")).transform;
        kick.FireWorkStartPointLeft = O("FireWorkLeft", pitch, 285, 0, 22);
        kick.FireWorkStartPointRight = O("FireWorkRight", pitch, 305, 0, 22);

        // Level 10's enemies.
        respawn.Enemys = new[] { Host.Asset(() => O("Enemy1", tag: "Enemy")), Host.Asset(() => O("Enemy2", tag: "Enemy")) };
        // Two enemy kinds, both tagged "Enemy", and two spawn points at x 200 and x 210.
        respawn.SpwanPoints = new[] { O("SpawnPoint1", world, 200, 0, 0), O("SpawnPoint2", world, 210, 0, 0) };
    }

    /// <summary>
    /// Builds a chemical as a box at depth 4 with the given tag, "Nothing" by default. It has a
    /// child animator named with "Reaction" appended, which starts disabled. That animator's object
    /// is handed to the Chemical component as its Object.
    /// </summary>
    static GameObject Element(string name, GameObject parent, float x, float y, string tag = "Nothing")
    {
        GameObject e = Box(name, parent, x, y, 4, tag);
        Animator anim = Anim(name + "Reaction", e);
        anim.enabled = false;
        e.AddComponent<Chemical>().Object = anim.gameObject;
        return e;
    }
}
