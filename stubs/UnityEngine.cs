// A plain stand-in for the Unity engine: what src/ calls, and the host's frame loop.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public Vector2 normalized => MathF.Sqrt(x * x + y * y) is var length && length < 1e-5f ? new() : new(x / length, y / length);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public static class Mathf { public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1); }

/// <summary>
/// Fixed at 0.02 here; in Unity it is the last frame's measured duration.
/// </summary>
public static class Time { public const float deltaTime = 0.02f; }

public static class Debug { public static void DrawRay(Vector3 start, Vector3 dir) => Console.WriteLine($"ray from {start} along {dir}"); }

public static class Input { public static Vector3 mousePosition; public static bool clicked; public static bool GetMouseButtonDown(int button) => button == 0 && clicked; }

/// <summary>
/// Returns the point unchanged, unlike Unity, which projects it through the camera.
/// </summary>
public class Camera { public static Camera main = new(); public Vector3 ScreenToWorldPoint(Vector3 position) => position; }

public class GameObject
{
    public static List<GameObject> scene = new();
    public List<Component> components = new();
    public Vector3 position;
    public GameObject(string name) => scene.Add(this);
    public T AddComponent<T>() where T : Component, new() { components.Add(new T { gameObject = this }); return (T)components[^1]; }
}

public class Component
{
    public GameObject gameObject;
    public GameObject transform => gameObject;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Removes at once, unlike Unity, which destroys after the current update loop.
    /// </summary>
    public static void Destroy(GameObject target) => GameObject.scene.Remove(target);
}

public class AudioClip { }

public class AudioSource : Component
{
    public AudioClip clip;
    public float volume = 1, spatialBlend;
    public bool playOnAwake;
    public void Play() => Console.WriteLine($"sound plays at volume {volume}");
    public void Stop() => Console.WriteLine($"sound stops at volume {volume}");
}

public class WaitForSeconds(float seconds) { public float seconds = seconds; }

public class MonoBehaviour : Component
{
    bool started;
    Dictionary<IEnumerator, float> coroutines = new();

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext()) coroutines[routine] = (routine.Current as WaitForSeconds)?.seconds ?? 0;
        else coroutines.Remove(routine);
    }

    /// <summary>
    /// Finds only non-public methods, unlike Unity, which also calls public Start and Update.
    /// </summary>
    void Call(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);

    public static void RunFrame()
    {
        GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList().ForEach(script => script.Frame());
        Input.clicked = false;
    }

    void Frame()
    {
        List<IEnumerator> due = coroutines.Keys.ToList();
        if (!started) Call("Start");
        started = true;
        Call("Update");
        foreach (IEnumerator routine in due) if ((coroutines[routine] -= Time.deltaTime) <= 0) StartCoroutine(routine);
    }
}
