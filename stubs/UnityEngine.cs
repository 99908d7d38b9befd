// Stand-in for the Unity engine: only the members that the scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public static T FindObjectOfType<T>() => Engine.Active<T>().FirstOrDefault();

    /// <summary>
    /// Unlike Unity, which copies the original's components and children, this stub makes a new
    /// empty object carrying only the name plus (Clone) and the given position and rotation.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
        new(original.name + "(Clone)") { transform = { position = position, rotation = rotation } };
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf = true;
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);
    /// <summary>
    /// Only the flag changes here; Unity also sends OnEnable or OnDisable to the object's scripts
    /// when it turns active or inactive.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new()
    {
        // Unity runs Awake, and OnEnable on an active object, during AddComponent; this stub sends
        // neither, leaving them to a scene load.
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool TryGetComponent<T>(out T component) => (component = GetComponent<T>()) != null;
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.Euler(0, 0, 0);
    public Transform parent;
    public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
}

public class MonoBehaviour : Component
{
    internal bool started;
    public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
}

public class WaitForSeconds(float seconds) { internal float seconds = seconds; }
public class ScriptableObject : Object { }
public class Texture2D : Object { }
public class AudioClip : Object { }
public class SerializeField : Attribute { }
public class SpriteRenderer : Component { public bool enabled = true; }
public class Collider : Component { public bool isTrigger; }
public class SphereCollider : Collider { public float radius = 0.5f; }
public enum KeyCode { E, Escape }
public enum CursorLockMode { None, Locked }
public struct LayerMask { public int value; }
public struct RaycastHit { public Transform transform; }
public record struct Vector2(float x, float y);
public static class Time { public static float timeScale = 1, deltaTime; }
public static class Cursor { public static bool visible = true; public static CursorLockMode lockState; }
public static class Input { public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key); }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
public static class Debug { public static void LogWarning(object message) => Console.WriteLine(message); }

public class AudioSource : Component
{
    public readonly List<AudioClip> played = new();

    public void PlayOneShot(AudioClip clip)
    {
        played.Add(clip);
        Console.WriteLine("AudioSource plays " + clip.name);
    }
}

public static class Application
{
    public static event Action quitting;

    /// <summary>
    /// Unity's player ends on Quit; this stub only prints and raises quitting, and the process goes
    /// on.
    /// </summary>
    public static void Quit()
    {
        Console.WriteLine("Application.Quit");
        quitting?.Invoke();
    }
}

public class CharacterController : Component
{
    /// <summary>
    /// Unlike Unity, this stub lets nothing block the motion and only sends OnTriggerEnter to the
    /// moving object when it enters a trigger sphere.
    /// </summary>
    public void Move(Vector3 motion)
    {
        var before = Physics.Within(transform.position);
        transform.position += motion;
        foreach (var trigger in Physics.Within(transform.position).Except(before).Where(c => c.isTrigger))
            Engine.Send(gameObject, "OnTriggerEnter", trigger);
    }
}

public static class Physics
{
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, LayerMask layerMask)
    {
        hitInfo = default;
        // Unlike Unity's exact cast, this stub samples points 0.01 apart and also hits a sphere
        // that contains the origin.
        for (float distance = 0; distance <= maxDistance && hitInfo.transform == null; distance += 0.01f)
            hitInfo.transform = Within(origin + direction * (distance / direction.magnitude)).Find(c => (layerMask.value & 1 << c.gameObject.layer) != 0)?.transform;
        return hitInfo.transform != null;
    }

    internal static List<SphereCollider> Within(Vector3 point) =>
        Engine.Active<SphereCollider>().FindAll(c => (point - c.transform.position).magnitude <= c.radius);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => new();
    public static Vector3 up => new(0, 1, 0);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion(System.Numerics.Quaternion value)
{
    const float degree = MathF.PI / 180;
    readonly System.Numerics.Quaternion value = value;

    // Turns about z, x, then y, as in Unity.
    public static Quaternion Euler(float x, float y, float z) => new(System.Numerics.Quaternion.CreateFromYawPitchRoll(y * degree, x * degree, z * degree));
    public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.value * b.value);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var turned = System.Numerics.Vector3.Transform(new(v.x, v.y, v.z), q.value);
        return new(turned.X, turned.Y, turned.Z);
    }
}

public static class Engine
{
    public static readonly Dictionary<string, Action> scenes = new();
    public static readonly List<GameObject> objects = new();
    public static readonly HashSet<KeyCode> pressed = new();
    public static string scene;
    internal static string nextScene;
    static readonly List<IEnumerator> routines = new();

    public static List<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

    public static void Frame(float seconds)
    {
        if (nextScene != null)
            Load(nextScene);
        Time.deltaTime = seconds * Time.timeScale;
        var waiting = routines.ToList();
        foreach (var key in pressed)
            InputSystem.InputAction.enabled.ToList().ForEach(action => Safe(() => action.Press(key)));
        var scripts = Active<MonoBehaviour>();
        foreach (var script in scripts.Where(s => !s.started))
        {
            script.started = true;
            Call(script, "Start");
        }
        scripts.ForEach(script => Call(script, "Update"));
        foreach (var routine in waiting.Where(r => !(r.Current is WaitForSeconds wait && (wait.seconds -= Time.deltaTime) > 0)))
        {
            routines.Remove(routine);
            Step(routine);
        }
        pressed.Clear();
    }

    // Every object of the new scene exists before any Awake.
    static void Load(string sceneName)
    {
        objects.FindAll(o => o.activeInHierarchy).ForEach(o => Send(o, "OnDisable"));
        objects.Clear();
        routines.Clear();
        scene = sceneName;
        nextScene = null;
        scenes[sceneName]();
        foreach (var o in objects.FindAll(o => o.activeInHierarchy))
        {
            Send(o, "Awake");
            Send(o, "OnEnable");
        }
    }

    internal static void Step(IEnumerator routine) => Safe(() => { if (routine.MoveNext()) routines.Add(routine); });

    internal static void Send(GameObject o, string message, params object[] args) =>
        o.components.ForEach(component => Call(component, message, args));

    static void Call(Component component, string message, params object[] args) => Safe(() => component.GetType()
        .GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args));

    // A script's exception is logged and the frame goes on.
    internal static void Safe(Action action)
    {
        try { action?.Invoke(); }
        catch (Exception exception) { Console.WriteLine(exception); }
    }
}
