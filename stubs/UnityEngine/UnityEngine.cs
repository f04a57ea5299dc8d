// A stand-in for the Unity engine, not Unity: the members the scripts call, and Engine, which runs them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static Dictionary<string, Action> scenes = new();
    public static List<GameObject> objects = new();
    public static string scene;
    public static bool quit;
    internal static string next;
    static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new();

    public static void Load(string name)
    {
        objects.Clear();
        contacts.Clear();
        next = null;
        scene = name;
        scenes[name]();
    }

    public static List<T> Components<T>() => objects.SelectMany(o => o.components.OfType<T>()).ToList();

    public static void Frame()
    {
        // FixedUpdate runs once a frame and before a new behaviour's Start, whereas Unity calls
        // Start first and runs FixedUpdate on its own fixed step.
        foreach (var behaviour in Components<MonoBehaviour>())
        {
            Send(behaviour, "FixedUpdate");
        }
        foreach (var body in Components<Rigidbody2D>())
        {
            // Velocity moves the body unchanged each frame: this stub has no gravity or collision
            // response, unlike Unity's Rigidbody2D.
            body.transform.Translate(body.velocity * Time.deltaTime);
        }
        var boxes = Components<BoxCollider2D>();
        var touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        for (int i = 0; i < boxes.Count; i++)
        {
            for (int j = i + 1; j < boxes.Count; j++)
            {
                Vector3 a = boxes[i].transform.position, b = boxes[j].transform.position;
                if (Math.Abs(a.x - b.x) < (boxes[i].size.x + boxes[j].size.x) / 2 && Math.Abs(a.y - b.y) < (boxes[i].size.y + boxes[j].size.y) / 2)
                {
                    touching.Add((boxes[i], boxes[j]));
                    Touch((boxes[i], boxes[j]), contacts.Contains((boxes[i], boxes[j])) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
                }
            }
        }
        foreach (var pair in contacts.Except(touching))
        {
            Touch(pair, "OnTriggerExit2D");
        }
        contacts = touching;
        foreach (var behaviour in Components<MonoBehaviour>())
        {
            if (!behaviour.started)
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Send(behaviour, "Update");
        }
        Input.keysDown.Clear();
        if (next != null)
        {
            Load(next);
        }
    }

    static void Touch((BoxCollider2D, BoxCollider2D) pair, string message)
    {
        foreach (var behaviour in pair.Item1.gameObject.components.OfType<MonoBehaviour>())
        {
            Send(behaviour, message, pair.Item2);
        }
        foreach (var behaviour in pair.Item2.gameObject.components.OfType<MonoBehaviour>())
        {
            Send(behaviour, message, pair.Item1);
        }
    }

    static void Send(MonoBehaviour behaviour, string message, params object[] args)
    {
        behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
    }
}

public class Object
{
    public string name;

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var source = original as GameObject;
        // Clones keep the source's name, where Unity appends (Clone).
        var clone = new GameObject(source.name) { tag = source.tag, layer = source.layer };
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        foreach (var component in source.components)
        {
            var copy = (Component)component.MemberwiseClone();
            copy.gameObject = clone;
            clone.components.Add(copy);
        }
        return clone as T;
    }

    /// <summary>
    /// Removes at once and only GameObjects, leaving a component passed in untouched; Unity
    /// destroys components too and defers destruction to the end of the frame.
    /// </summary>
    public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);
}

public class GameObject : Object
{
    public string tag;
    public int layer;
    public Transform transform = new();
    public List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        // No Awake is sent on adding, unlike Unity.
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);

    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(o => o.tag == tag).ToArray();
}

public class Transform
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion rotation;
    public Vector3 localScale = new Vector3(1, 1, 1);

    public Vector3 position
    {
        // World position ignores parent rotation and scale, unlike Unity.
        get { return parent == null ? localPosition : parent.position + localPosition; }
        set { localPosition = parent == null ? value : value - parent.position; }
    }

    public void Translate(Vector3 translation) => position += translation;

    public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;

    public static void print(object message) => Console.WriteLine(message);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;

    public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
}

public enum ForceMode2D { Impulse }

public class Animator : Component
{
    public Dictionary<string, float> floats = new();

    public void SetFloat(string name, float value) => floats[name] = value;
}

public class AudioSource : Component
{
    public AudioClip clip;
    public bool isPlaying;

    public void Play()
    {
        isPlaying = true;
        Console.WriteLine("Playing " + clip.name);
    }
}

public class AudioClip : Object { }

public class Collider2D : Component { }

public class BoxCollider2D : Collider2D
{
    public Vector2 size;
}

public struct Quaternion { }

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector2 right => new Vector2(1, 0);
    public static Vector2 up => new Vector2(0, 1);

    public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

    public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
    public static Vector2 operator *(float d, Vector2 v) => v * d;
    public static Vector2 operator -(Vector2 v) => v * -1;
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);

    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
}

public static class Time
{
    public static float deltaTime = 1f / 60;
}

public static class Random
{
    static readonly System.Random random = new();

    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static void Quit() => Engine.quit = true;
}

public enum KeyCode { A, S, J, K, UpArrow }

public static class Input
{
    public static HashSet<KeyCode> keysDown = new();
    public static Dictionary<string, float> axes = new();

    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

    public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
}

public static class LayerMask
{
    // Unity's built-in layers, then the project's user layer 8
    static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ground" };

    public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
}

public struct RaycastHit2D
{
    public Collider2D collider;

    public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
}

public static class Physics2D
{
    public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
    {
        // Returns the first matching box in object order, not the one nearest start as Unity does.
        foreach (var box in Engine.Components<BoxCollider2D>())
        {
            Vector3 centre = box.transform.position;
            float low = 0, high = 1;
            bool Clip(float from, float to, float middle, float size)
            {
                float t1 = (middle - size / 2 - from) / (to - from), t2 = (middle + size / 2 - from) / (to - from);
                low = Math.Max(low, Math.Min(t1, t2));
                high = Math.Min(high, Math.Max(t1, t2));
                return low <= high;
            }
            if ((layerMask & 1 << box.gameObject.layer) != 0 && Clip(start.x, end.x, centre.x, box.size.x) && Clip(start.y, end.y, centre.y, box.size.y))
            {
                return new RaycastHit2D { collider = box };
            }
        }
        return default;
    }
}
