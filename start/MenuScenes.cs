// The host's builders for the scenes before the game: "MainMenu", "Class Selection" and "Loading".
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static class MenuScenes
{
    /// <summary>
    /// mainmenu and ButtonAnimationMainMenu are wired to the same buttons, touch sound and exit
    /// canvas through chained assignments. Only ButtonAnimationMainMenu also gets the Facebook and
    /// Share buttons.
    /// </summary>
    public static void MainMenu()
    {
        Camera cam = MainCamera(0, 2, -10);
        // The menu camera's animator starts disabled.
        Anim(cam.gameObject).enabled = false;
        GameObject player = O("Player");
        // The camera rig orbits with the menu camera's transform and the Player object handed to
        // it.
        MianMenuCameraScript orbit = O("CameraRig").AddComponent<MianMenuCameraScript>();
        orbit.cam = cam.transform;
        orbit.player = player;

        GameObject video = O("Video");
        GameObject exit = O("ExitCanvas");
        exit.AddComponent<Canvas>();

        GameObject main = O("MainCanvas");
        main.AddComponent<AudioSource>().clip = new AudioClip("MenuMusic");
        mainmenu menu = main.AddComponent<mainmenu>();
        ButtonAnimationMainMenu buttons = main.AddComponent<ButtonAnimationMainMenu>();
        menu.sound_touch = buttons.sound_touch = new AudioClip("Touch");
        menu.exitscreen = buttons.exitscreen = exit.GetComponent<Canvas>();
        menu.ExitCanvas = buttons.ExitCanvas = exit;
        menu.Playbutton = buttons.Playbutton = O("Play", main);
        menu.Twitterbutton = buttons.Twitterbutton = O("Twitter", main);
        menu.Morebutton = buttons.Morebutton = O("More", main);
        menu.Resetbutton = buttons.Resetbutton = O("Reset", main);
        menu.Exitbutton = buttons.Exitbutton = O("Exit", main);
        menu.YoutubeButton = buttons.YoutubeButton = O("Youtube", main);
        menu.RateUsButton = buttons.RateUsButton = O("RateUs", main);
        buttons.FacebookButton = O("Facebook", main);
        buttons.ShareButton = O("Share", main);
        menu.PlayerchoicePanel = O("PlayerChoicePanel", main);
        menu.LockPanel = O("LockPanel", main);

        GameObject loading = O("LoadingCanvas");
        LoadingOnMainMenu loader = loading.AddComponent<LoadingOnMainMenu>();
        loader.loadobj = loading;
        loader.loadingBarFiller = I("LoadingBar", loading).gameObject;
        loader.MainCanvas = main;
        loader.MainCam = cam.gameObject;
        LogoPresetation logo = O("Logo", loading).AddComponent<LogoPresetation>();
        logo.logoFiller = I("LogoFiller", logo.gameObject).gameObject;
        // The logo fill starts empty at 0, which the show command prints since it is below 1.
        logo.logoFiller.GetComponent<Image>().fillAmount = 0;
        logo.mainCanvas = main;
        logo.Exitscreen = exit;

        // The intro video gets the main canvas, exit screen, camera, video object and loading
        // canvas.
        PlayVideo intro = O("IntroVideo").AddComponent<PlayVideo>();
        intro.mainCanvas = main;
        intro.Exitscreen = exit;
        intro.MainCam = cam.gameObject;
        intro.Video = video;
        intro.LoadingCanvas = loading;

        MainMenuDesign design = O("Scenery").AddComponent<MainMenuDesign>();
        design.Anim = new[] { Anim("Kid1", design.gameObject).gameObject, Anim("Kid2", design.gameObject).gameObject };
        design.Jet = O("Jet", design.gameObject, 0, 20, 0);
        // The jet moves forward from height 20, and JetPosition marks that same start point.
        design.Jet.AddComponent<ObjectMove>().MoveForward = true;
        design.JetPosition = O("JetPosition", design.gameObject, 0, 20, 0);
        design.Cube = O("Cube", design.gameObject).transform;
    }

    /// <summary>
    /// ClassSelection, its cut-scene and its touch handler share one object and one hidden panel.
    /// </summary>
    public static void ClassSelection()
    {
        Camera cam = MainCamera(0, 2, -10);
        GameObject manager = O("ClassSelectionManager");
        ClassSelection selection = manager.AddComponent<ClassSelection>();
        ClassSelectionCutScene cutScene = manager.AddComponent<ClassSelectionCutScene>();
        TouchClassSelection touch = manager.AddComponent<TouchClassSelection>();
        manager.AddComponent<Fadeinout>();

        GameObject canvas = O("Canvas");
        manager.GetComponent<Fadeinout>().WhiteScreen = I("WhiteScreen", canvas);
        GameObject panel = O("ClassSelectionPanel", canvas, active: false);
        selection.LevelSelectionPanel = touch.ClassSelectionPanel = cutScene.ClassSelectionPanel = panel;
        selection.LockButton = new GameObject[8];
        // Eight lock buttons, named Lock1 to Lock8.
        for (int i = 0; i < 8; i++) selection.LockButton[i] = O("Lock" + (i + 1), panel);
        selection.ShowScore = T("Score", panel);
        selection.CanvasWatchvideo = O("CanvasWatchVideo", canvas);
        selection.CanvasUnlock = O("CanvasUnlock", canvas);
        cutScene.DoorInstruction = O("DoorInstruction", canvas);
        cutScene.ClassInstruction = O("ClassInstruction", canvas, active: false);

        GameObject env = O("Environment");
        cutScene.Env = env;
        cutScene.MainCam = cam.gameObject;
        GameObject door = Box("MainDoor", env, 5, 2, 5, "Door");
        Anim(door).enabled = false;
        Box("LevelSelection", env, -5, 2, 5, "LevelSelection");

        cutScene.BusModel = O("Bus", env, 0, 0, 30, active: false);
        cutScene.BusModel.AddComponent<ObjectMove>().MoveForward = true;
        cutScene.Cameras = Many("BusCamera", env, 2, false);
        cutScene.Kids = Many("Kid", env, 3, false);
        cutScene.HeroPosition = O("HeroPosition", env, 0, 0, 20);
        cutScene.HeroFinalPosition = O("HeroFinalPosition", env, 20, 0, 30);

        GameObject point2 = Box("FinalNextPoint", env, 20, 1, 30, "FinalNextPoint", true);
        // The hero's MoveNext aims at NextPoint. NextPoint's NextActivate aims at FinalNextPoint
        // for both its target and where to look, so the path ends at the same x and z as
        // HeroFinalPosition.
        GameObject point1 = Box("NextPoint", env, 10, 1, 20, "NextPoint", true);
        NextActivate next = point1.AddComponent<NextActivate>();
        next.Target = point2.transform;
        next.LookAtObject = point2.transform;

        GameObject hero = Box("Hero", null, 0, 0, 20, "Player");
        hero.AddComponent<Rigidbody>().isKinematic = true;
        MoveNext move = hero.AddComponent<MoveNext>();
        // MoveNext is handed the manager object, which carries ClassSelection and its cut-scene.
        move.ClassSelectionObject = manager;
        move.Target = point1.transform;
        cutScene.Hero = hero;
        cutScene.HeroAnim = Anim("HeroModel", hero);
    }

    public static void Loading()
    {
        MainCamera(0, 0, -10);
        // Loading reads "Scene" from PlayerPrefs and falls back to "MainScene", which Program
        // registers as a scene builder.
        O("Loading").AddComponent<Loading>();
    }
}
