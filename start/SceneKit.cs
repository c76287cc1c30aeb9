// The host's scene-building helpers: what a scene file would hold, made as objects. Art, sounds
// and animation clips are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class SceneKit
{
    public static GameObject O(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent) g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) g.tag = tag;
        if (!active) g.SetActive(false);
        return g;
    }

    /// <summary>An object with a box collider, for taps and triggers.</summary>
    public static GameObject Box(string name, GameObject parent, float x, float y, float z, string tag = null, bool trigger = false, float size = 1)
    {
        GameObject g = O(name, parent, x, y, z, tag);
        BoxCollider b = g.AddComponent<BoxCollider>();
        b.isTrigger = trigger;
        b.size = Vector3.one * size;
        return g;
    }

    public static Text T(string name, GameObject parent, string text = "", bool active = true)
    {
        Text t = O(name, parent, active: active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image I(string name, GameObject parent, bool active = true)
    {
        return O(name, parent, active: active).AddComponent<Image>();
    }

    /// <summary>A panel image with a text child, as the info and quest boxes have.</summary>
    public static Image Panel(string name, GameObject parent, bool active = true)
    {
        Image i = I(name, parent, active);
        T(name + "Text", i.gameObject);
        return i;
    }

    public static GameObject[] Many(string name, GameObject parent, int count, bool active = true)
    {
        GameObject[] list = new GameObject[count];
        for (int i = 0; i < count; i++) list[i] = O(name + i, parent, active: active);
        return list;
    }

    public static Animator Anim(GameObject g) { return g.AddComponent<Animator>(); }

    public static Animator Anim(string name, GameObject parent) { return Anim(O(name, parent)); }

    public static Camera MainCamera(float x, float y, float z)
    {
        GameObject cam = O("Main Camera", null, x, y, z, "MainCamera");
        return cam.AddComponent<Camera>();
    }
}
