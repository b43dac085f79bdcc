// Stand-in for the Unity engine (not the engine): the value types and static services that the
// game's scripts call, with only the behaviour those scripts need.
using System;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 back => new Vector3(0, 0, -1);

    public float magnitude => MathF.Sqrt(Dot(this, this));
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0f, 1f);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    // Equal when closer than Unity's tolerance.
    public static bool operator ==(Vector3 a, Vector3 b) => Dot(a - b, a - b) < 1e-10f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override bool Equals(object o) => o is Vector3 && this == (Vector3)o;
    public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
    public override string ToString() => "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public static class Mathf
{
    public const float Rad2Deg = 57.29578f;
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    public static float Sin(float f) => MathF.Sin(f);
    public static float Abs(float f) => MathF.Abs(f);
    public static float Min(float a, float b) => MathF.Min(a, b);
    // As Unity has it: 1 for zero.
    public static float Sign(float f) => f >= 0f ? 1f : -1f;
    public static float Clamp(float v, float min, float max) => MathF.Max(min, MathF.Min(max, v));
}

public static class Random
{
    /// <summary>
    /// The generator is always seeded with 1, so every run draws the same sequence, unlike Unity,
    /// which seeds its generator differently at startup.
    /// </summary>
    static readonly System.Random source = new System.Random(1);
    public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
}

// One frame is 0.02 s; the host advances time.
public static class Time
{
    public static float time { get; internal set; }
    public static float deltaTime => 0.02f;
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
}

// The host sets the mouse.
public static class Input
{
    public static Vector3 mousePosition;
    public static bool mouseHeld;
    /// <summary>
    /// Only the left button (0) can ever read as held here, unlike Unity, which also reports
    /// buttons 1 and 2.
    /// </summary>
    public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
}

// Scenes are not written: loading one records its name.
public static class Application
{
    public static string loadedLevelName { get; internal set; }
    public static void LoadLevel(string name) => loadedLevelName = name;
}

public class ExecuteInEditMode : Attribute { }

public class AddComponentMenu : Attribute
{
    /// <summary>
    /// The menu path is ignored here, while Unity uses it to place the component in its Add
    /// Component menu.
    /// </summary>
    public AddComponentMenu(string menuName) { }
}
