// Stand-in for the Unity engine (not the engine): game objects, their components and the
// Unity 4 component shortcuts, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class GameObject
{
    public string name;
    public int layer;
    public readonly Transform transform;
    internal readonly List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        Host.objects.Add(this);
        transform = AddComponent<Transform>();
    }

    // Awake runs as the component is added.
    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        Host.Call(component, "Awake");
        return component;
    }

    public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
    public Rigidbody rigidbody => GetComponent<Rigidbody>();
    public Renderer renderer => GetComponent<Renderer>();
    public Collider collider => GetComponent<Collider>();
    public AudioSource audio => GetComponent<AudioSource>();

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    // Calls the named method, private or public, on every component of the object.
    public void SendMessage(string methodName, object value)
    {
        foreach (Component c in gameObject.components.ToArray())
            Host.Call(c, methodName, value);
    }
}

public class MonoBehaviour : Component { }

// Rotations are Unity's Euler angles, turned about z, then x, then y, and read back in
// [0, 360). Scale is not passed on to children.
public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Vector3 localScale = new Vector3(1, 1, 1);
    Vector3 angles;

    public Vector3 localEulerAngles
    {
        get => angles;
        set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
    }

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.Turn(localPosition);
        set => localPosition = parent == null ? value : parent.Unturn(value - parent.position);
    }

    public Vector3 eulerAngles
    {
        get => parent == null ? angles : ToEuler(Turn);
        set => localEulerAngles = parent == null ? value : ToEuler(v => parent.Unturn(Turn(value, v)));
    }

    public Vector3 right => Turn(Vector3.right);
    public Vector3 up => Turn(Vector3.up);

    public void Rotate(Vector3 eulerAngles) => localEulerAngles = ToEuler(v => Turn(angles, Turn(eulerAngles, v)));

    // Turns a direction from this transform's frame into the world's, and back.
    internal Vector3 Turn(Vector3 v) => parent == null ? Turn(angles, v) : parent.Turn(Turn(angles, v));
    internal Vector3 Unturn(Vector3 v) => new Vector3(Vector3.Dot(v, right), Vector3.Dot(v, up), Vector3.Dot(v, Turn(Vector3.forward)));

    static Vector3 Turn(Vector3 euler, Vector3 v)
    {
        Spin(ref v.x, ref v.y, euler.z);
        Spin(ref v.y, ref v.z, euler.x);
        Spin(ref v.z, ref v.x, euler.y);
        return v;
    }

    static void Spin(ref float a, ref float b, float degrees)
    {
        float r = degrees * MathF.PI / 180f, c = MathF.Cos(r), s = MathF.Sin(r), a0 = a;
        a = c * a - s * b;
        b = s * a0 + c * b;
    }

    // The angles of a rotation, read from where it sends the axes.
    static Vector3 ToEuler(Func<Vector3, Vector3> rotation)
    {
        Vector3 f = rotation(Vector3.forward), r = rotation(Vector3.right), u = rotation(Vector3.up);
        float toDegrees = 180f / MathF.PI;
        return new Vector3(Wrap(MathF.Asin(Mathf.Clamp(-f.y, -1f, 1f)) * toDegrees), Wrap(MathF.Atan2(f.x, f.z) * toDegrees), Wrap(MathF.Atan2(r.y, u.y) * toDegrees));
    }

    static float Wrap(float degrees) => (degrees % 360f + 360f) % 360f;
}

public class Renderer : Component
{
    public bool enabled = true;
}

public struct Bounds
{
    public Vector3 extents;
}

// The host sets the sprite's bounds.
public class SpriteRenderer : Renderer
{
    public Bounds bounds;
}

public class TextMesh : Component
{
    public string text;
}

public class AudioSource : Component
{
    float level = 1f;
    public bool isPlaying;
    public float volume { get => level; set => level = Mathf.Clamp(value, 0f, 1f); }
    public void Play() => isPlaying = true;
}

public struct AnimatorStateInfo
{
    internal string state;
    public bool IsName(string name) => state == name;
}

// States are names; a cross-fade makes its state current at once.
public class Animator : Component
{
    string state;
    public void CrossFade(string stateName, float transitionDuration) => state = stateName;
    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
}

// Rendering is not rebuilt: a blit records what the destination was drawn from and with.
public class RenderTexture
{
    public RenderTexture source;
    public Material material;
}

public class Material
{
    public readonly Dictionary<string, object> values = new Dictionary<string, object>();
    public void SetFloat(string name, float value) => values[name] = value;
    public void SetVector(string name, Vector2 value) => values[name] = value;
}

public static class Graphics
{
    public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
    {
        dest.source = source;
        dest.material = mat;
    }
}
