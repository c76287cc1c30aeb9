// The start program: it does the host's part of the engine and no more. It registers the scene
// builders, loads "MainMenu", steps frames at a fixed delta and reads one command a line:
//   wait SECONDS | click Component.Method [ARG] | tap NAME | key KEYCODE | hold NAME | release NAME | show NAME
using System;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Register()
    {
        Host.Scenes["MainMenu"] = MenuScenes.MainMenu;
        Host.Scenes["Class Selection"] = MenuScenes.ClassSelection;
        Host.Scenes["Loading"] = MenuScenes.Loading;
        Host.Scenes["MainScene"] = MainScene.Build;
    }

    public static int Main()
    {
        Host.ThrowErrors = false;
        Host.Reset();
        Register();
        Host.Start("MainMenu");
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try { Command(line); }
            catch (Exception ex) { Console.WriteLine("error: " + (ex.InnerException ?? ex).Message); }
        }
        return 0;
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "wait": Host.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
            case "click": Click(arg); break;
            case "tap": Tap(arg); break;
            case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg)); Host.Step(); break;
            case "hold": CFInput.Hold(arg, true); break;
            case "release": CFInput.Hold(arg, false); break;
            case "show": Console.WriteLine(Show(arg)); break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
    }

    /// <summary>What a UI button's onClick does: a public method on the active object that has the component.</summary>
    public static void Click(string arg)
    {
        string[] parts = arg.Split(' ', 2);
        string[] target = parts[0].Split('.');
        Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(target[0])).FirstOrDefault(t => t != null);
        if (type == null) throw new Exception("no component " + target[0]);
        UnityEngine.Object component = UnityEngine.Object.FindObjectOfType(type);
        if (!component) throw new Exception("no active object has " + target[0]);
        MethodInfo method = type.GetMethod(target[1], BindingFlags.Public | BindingFlags.Instance);
        if (method == null) throw new Exception("no method " + parts[0]);
        object[] args = method.GetParameters().Select(p => (object)(p.ParameterType == typeof(int) ? int.Parse(parts[1]) : parts.Length > 1 ? parts[1] : "")).ToArray();
        method.Invoke(component, args);
    }

    /// <summary>A one-frame touch where the main camera sees the active object.</summary>
    public static void Tap(string name)
    {
        GameObject target = GameObject.Find(name);
        if (!target) throw new Exception("no active object " + name);
        Collider c = target.GetComponent<Collider>();
        Vector3 screen = Camera.main.WorldToScreenPoint(c ? c.bounds.center : target.transform.position);
        Host.Touch(screen);
        Host.Step();
    }

    public static string Show(string name)
    {
        GameObject g = GameObject.Find(name) ?? Host.Find(name);
        if (!g) return name + ": not in the scene";
        string text = name + ": " + (g.activeInHierarchy ? "active" : "inactive");
        if (g.GetComponent<Text>() is Text t) text += ", text \"" + t.text + "\"";
        if (g.GetComponent<Scrollbar>() is Scrollbar s) text += ", value " + s.value.ToString("0.00");
        if (g.GetComponent<Image>() is Image i && i.fillAmount < 1) text += ", fill " + i.fillAmount.ToString("0.00");
        return text;
    }
}
