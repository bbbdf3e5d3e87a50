// The plainest working form of the game's scenes and prefabs, built with the engine stand-in's API;
// art is blank placeholders. Scenes.Register() registers the two scenes and every prefab.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Skins of the main menu: fireballs, fire breaths and textures are one per skin.</summary>
    const int Skins = 3;
    /// <summary>Layer of the player forms, left out of the fireball raycast.</summary>
    const int PlayerLayer = 8;
    // Shared by the main menu's skin buttons and the player forms' renderers.
    static readonly Material robotMaterial = new Material("RobotMaterial"), dragonMaterial = new Material("DragonMaterial");

    public static void Register()
    {
        Application.RegisterScene("MenuScene", MenuScene);
        Application.RegisterScene("Gameplay", Gameplay);
        RegisterPrefabs();
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        return Place(go, parent, tag, x, y, z);
    }

    /// <summary>A UI object; x, y are screen pixels.</summary>
    static GameObject Ui(string name, GameObject parent = null, string tag = null, float x = 0, float y = 0)
    {
        return Place(new GameObject(name, typeof(RectTransform)), parent, tag, x, y, 0);
    }

    static GameObject Place(GameObject go, GameObject parent, string tag, float x, float y, float z)
    {
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static Image Img(string name, GameObject parent, string tag = null, float x = 0, float y = 0)
    {
        Image image = Ui(name, parent, tag, x, y).AddComponent<Image>();
        image.sprite = new Sprite(name);
        return image;
    }

    static Text Txt(string name, GameObject parent, string text = "")
    {
        Text label = Ui(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A UI button (Image and Button); a click calls target's public method with args.</summary>
    static Button Btn(string name, GameObject parent, Object target = null, string method = null, params object[] args)
    {
        Button button = Img(name, parent).gameObject.AddComponent<Button>();
        if (target != null)
            button.onClick.AddPersistentListener(target, method, args);
        return button;
    }

    static Toggle Tgl(string name, GameObject parent, string tag = null)
    {
        return Img(name, parent, tag).gameObject.AddComponent<Toggle>();
    }

    /// <summary>Adds the listener script T to a button or toggle and wires its click to method.</summary>
    static T On<T>(Selectable selectable, string method, params object[] args) where T : Component
    {
        T listener = selectable.gameObject.AddComponent<T>();
        selectable.onClick.AddPersistentListener(listener, method, args);
        return listener;
    }

    /// <summary>A particle effect placeholder.</summary>
    static GameObject Fx(string name, GameObject parent = null, bool loop = false)
    {
        ParticleSystem particles = Obj(name, parent).AddComponent<ParticleSystem>();
        particles.loop = loop;
        particles.playOnAwake = true;
        return particles.gameObject;
    }

    static Rigidbody Body(GameObject go, bool kinematic = false, bool gravity = true, float mass = 1)
    {
        Rigidbody body = go.AddComponent<Rigidbody>();
        body.isKinematic = kinematic;
        body.useGravity = gravity;
        body.mass = mass;
        return body;
    }

    static BoxCollider Box(GameObject go, float sx, float sy, float sz, float cy = 0, bool trigger = false)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(sx, sy, sz);
        box.center = new Vector3(0, cy, 0);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>An Animator whose controller has one state per parameter name.</summary>
    static RuntimeAnimatorController Anim(GameObject go)
    {
        RuntimeAnimatorController controller = new RuntimeAnimatorController();
        go.AddComponent<Animator>().runtimeAnimatorController = controller;
        return controller;
    }

    static AnimationEvent Ev(float time, string method)
    {
        return new AnimationEvent(time, method);
    }

    /// <summary>Gives every unset AudioClip field of the component a placeholder clip named after it.</summary>
    static T Clips<T>(T component) where T : Component
    {
        for (System.Type t = component.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (f.FieldType == typeof(AudioClip) && f.GetValue(component) == null)
                    f.SetValue(component, new AudioClip(f.Name));
        return component;
    }

    /// <summary>Registers a blank placeholder prefab tagged with its own name (the last path segment).</summary>
    static void Blank(string path)
    {
        string name = path.Substring(path.LastIndexOf('/') + 1);
        Resources.Register(path, () => path.Contains("Menus/") ? Ui(name, null, name) : Obj(name, null, name));
    }
}
