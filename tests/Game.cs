// Test helper: a fresh start of the app on the engine stand-in, with the start program's scenes
// and commands.
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Host.Output = null;
        Host.ThrowErrors = true;
        Host.Reset();
        Program.Register();
        PlayVideo.firstLaunch = true;
        QuestManager.skipvalue = 0;
        mainmenu.Unlock = mainmenu.choice = mainmenu.Playerselection = 0;
        ClassSelection.levelno = 0;
        ClassSelection.instance = null;
        gameplay.count = 0;
    }

    protected static void Wait(float seconds) { Host.Run(seconds); }

    /// <summary>From Class Selection (tutorial done) into the main scene at that level.</summary>
    protected static QuestManager Play(int level)
    {
        PlayerPrefs.SetInt("Tutorial", 0);
        Host.Start("Class Selection");
        Wait(0.05f);
        Do("click ClassSelection.PlayLevel " + level);
        Wait(0.1f);
        return Object.FindObjectOfType<QuestManager>();
    }
    protected static void Do(string command) { Program.Command(command); }
    protected static GameObject Find(string name) { return Host.Find(name); }
    protected static bool Active(string name) { return Find(name).activeInHierarchy; }
    protected static string Text(string name) { return Find(name).GetComponent<UnityEngine.UI.Text>().text; }
    protected static T Get<T>() where T : Object { return Object.FindObjectOfType<T>(); }
    protected static bool Logged(string line) { return Host.Log.Contains(line); }
}
