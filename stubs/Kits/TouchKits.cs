// Stand-ins for the touch-control kit, the joystick kit, the vehicle follow camera and the minimap
// kit (not the kits themselves): the host sets which touch buttons are held; the rest keep the
// values the game's scripts give them.
using System.Collections.Generic;
using UnityEngine;

public static class CFInput
{
    internal static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
    static HashSet<string> now = new HashSet<string>();

    public static void Hold(string button, bool down)
    {
        if (down) held.Add(button); else held.Remove(button);
    }
    internal static void BeginFrame()
    {
        before = now;
        now = new HashSet<string>(held);
    }
    public static bool GetButton(string button) { return now.Contains(button); }
    public static bool GetButtonDown(string button) { return now.Contains(button) && !before.Contains(button); }
    public static bool GetButtonUp(string button) { return !now.Contains(button) && before.Contains(button); }
}

public class TouchZone
{
    public bool visible = true;
    public void Show(bool animate) { visible = true; }
    public void Hide(bool animate) { visible = false; }
}

public class TouchController : MonoBehaviour
{
    public TouchZone[] touchZones = new TouchZone[0];
    internal override Component Copy()
    {
        TouchController c = (TouchController)base.Copy();
        c.touchZones = System.Array.ConvertAll(touchZones, z => new TouchZone { visible = z.visible });
        return c;
    }
}

public class EasyJoystick : MonoBehaviour
{
    public Vector2 speed = new Vector2(80, 10);
}

public class VehicleCamera : MonoBehaviour
{
    public Transform target;
    public float distance = 7, height = 3.5f, Angle;
    public int Switch;
}

public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}

public class MapCanvasController : MonoBehaviour
{
    public Transform playerTransform;
}
