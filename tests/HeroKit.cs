// Test helper: the hero's objects built as a scene would, with a skill projectile prefab and the
// touch zones, for the scripts that no level of this build sets up.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;

/// <summary>
/// Base for the hero tests. It builds the hero scene on demand and keeps its parts in fields, which
/// are filled only when Host.Start runs the scene's builder.
/// </summary>
public abstract class HeroTest : GameTest
{
    protected GameObject hero, model, point, cfpp, joystick;
    protected Transform bolt;
    protected TouchController zones;
    protected AttackTriggerC trigger;

    /// <summary>
    /// Registers a scene named Hero and starts it. The builder makes the camera, a Bolt projectile
    /// asset, and the hero with its attack trigger, status bonuses (atk 7, matk 3), character
    /// controller, sprint buttons and animated model. It adds an attack point at (0, 1, 1) under
    /// the hero, the joystick and twelve touch zones. It then runs build so each test can add its
    /// own parts.
    /// </summary>
    protected void Scene(Action build)
    {
        Host.Scenes["Hero"] = () =>
        {
            SceneKit.MainCamera(0, 2, -10);
            bolt = Host.Asset(() => { GameObject b = new GameObject("Bolt"); b.AddComponent<BulletStatusC>(); return b; }).transform;
            hero = SceneKit.O("Hero", null, 0, 0, 0, "Player");
            trigger = hero.AddComponent<AttackTriggerC>();
            StatusC status = hero.AddComponent<StatusC>();
            status.addAtk = 7;
            status.addMatk = 3;
            hero.AddComponent<AudioSource>();
            hero.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
            Sprint sprint = hero.AddComponent<Sprint>();
            sprint.SprintOnButton = SceneKit.O("SprintOn");
            sprint.SprintOffButton = SceneKit.O("SprintOff");
            model = SceneKit.O("Model", hero);
            model.AddComponent<Animator>();
            trigger.mainModel = model;
            point = SceneKit.O("AttackPoint", hero, 0, 1, 1);
            joystick = SceneKit.O("Joystick");
            joystick.AddComponent<EasyJoystick>();
            cfpp = SceneKit.O("CFPP");
            zones = cfpp.AddComponent<TouchController>();
            zones.touchZones = Enumerable.Range(0, 12).Select(i => new TouchZone()).ToArray();
            build();
        };
        Host.Start("Hero");
    }

    /// <summary>Adds a skill script with its inspector fields, as the hero's prefab has them.</summary>
    protected T Skill<T>() where T : Component
    {
        // One list of inspector fields serves every skill type, because Set skips any field the
        // script lacks or whose type doesn't match.
        T c = hero.AddComponent<T>();
        Set(c, "Hero", hero);
        Set(c, "Player", model);
        Set(c, "anim", model.GetComponent<Animator>());
        Set(c, "attackPoint", point);
        Set(c, "SkillPrefab", bolt);
        Set(c, "controls", joystick);
        Set(c, "powerAnim", new AnimationClip("Power"));
        Set(c, "CenterattackPoint", point);
        Set(c, "GroundParticles", Host.Asset(() => new GameObject("Ground")));
        Set(c, "AroundParticle", Host.Asset(() => new GameObject("Around")));
        return c;
    }

    protected static void Set(object c, string field, object value)
    {
        // Sets a public field by name through reflection, but only if it exists and the value fits
        // its type. For example, a skill whose powerAnim is an AnimationClip array keeps it unset
        // here, and the test sets it itself.
        var f = c.GetType().GetField(field);
        if (f != null && f.FieldType.IsInstanceOfType(value)) f.SetValue(c, value);
    }

    protected static void Press(string button)
    {
        // Holds the button for exactly one host step, so the script sees a single press, then
        // releases it.
        CFInput.Hold(button, true);
        Host.Step();
        CFInput.Hold(button, false);
    }

    protected List<GameObject> Shots(string name = "Bolt")
    {
        // Spawned copies carry the (Clone) suffix, so this counts the live instances of a prefab
        // by its name.
        return Host.Objects.Where(g => g.name == name + "(Clone)").ToList();
    }
}
