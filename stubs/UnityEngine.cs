// Stand-in for the Unity engine, not the engine: only the members that src/ and the example call,
// written from those callers so that the game's scripts build and run on a console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
    public string name;

    // Done at the end of the frame.
    public static void Destroy (Object obj) => Host.destroyed.Add(obj);
}

public class GameObject : Object {
    public string tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new List<Component>();

    // Joins the loaded scene.
    public GameObject (string name) {
        this.name = name;
        Host.objects.Add(this);
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T> () where T : Component, new() {
        T component = new T { name = name, gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T> () where T : Component => components.OfType<T>().FirstOrDefault();

    public static GameObject Find (string name) => Host.objects.Find(o => o.name == name);

    // Calls the named method, public or not, on each of this object's MonoBehaviours.
    public void SendMessage (string methodName, object value = null) {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
            behaviour.Call(methodName, value);
        }
    }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    internal bool destroyed;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
    internal bool started;

    // Runs to the first wait now; the player loop resumes it when the wait is over.
    public void StartCoroutine (IEnumerator routine) => Host.Step(this, routine);

    internal void Call (string methodName, object value = null) {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class WaitForSeconds {
    internal readonly float seconds;
    public WaitForSeconds (float seconds) { this.seconds = seconds; }
}

public class Transform : Component {
    public Vector3 position;
    public Quaternion localRotation = new Quaternion(0, 0, 0, 1);

    // Euler degrees about the object's own axes.
    public void Rotate (float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    public void Rotate (Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
}

public struct Vector3 {
    public float x, y, z;

    public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public float sqrMagnitude => x * x + y * y + z * z;
    // Zero for a vector too short to have a direction.
    public Vector3 normalized => sqrMagnitude < 1e-10f ? new Vector3() : this * (1 / MathF.Sqrt(sqrMagnitude));

    public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator - (Vector3 a, Vector3 b) => a + -1 * b;
    public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator * (float d, Vector3 a) => a * d;

    public override string ToString () => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
}

public struct Quaternion {
    public float x, y, z, w;

    public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    // Degrees, turned about z first, then x, then y.
    public static Quaternion Euler (float x, float y, float z) => Turn(0, 1, 0, y) * Turn(1, 0, 0, x) * Turn(0, 0, 1, z);

    static Quaternion Turn (float ax, float ay, float az, float degrees) {
        float half = degrees * MathF.PI / 360, sin = MathF.Sin(half);
        return new Quaternion(ax * sin, ay * sin, az * sin, MathF.Cos(half));
    }
}

public enum ForceMode { Force, Impulse }

// Mass 1, no gravity and no collisions: the host hands the contacts in.
public class Rigidbody : Component {
    public Vector3 velocity;

    public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force) => velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;

    // A force along the line from the given point to the body.
    public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius) =>
        AddForce((transform.position - explosionPosition).normalized * explosionForce);
}

public class Collider : Component {
    public bool enabled = true;
}

public class BoxCollider : Collider { }

public struct ContactPoint {
    public Vector3 point;
}

public class Collision {
    public readonly GameObject gameObject;
    public readonly ContactPoint[] contacts;

    public Collision (GameObject other, Vector3 point) {
        gameObject = other;
        contacts = new[] { new ContactPoint { point = point } };
    }

    public Collider collider => gameObject.GetComponent<Collider>();
    public Transform transform => gameObject.transform;
}

public class AudioSource : Component {
    public float pitch = 1;
    // With no clip to end it, a sound once played stays playing.
    public bool isPlaying;
    public void Play () {
        isPlaying = true;
        Console.WriteLine(name + " plays");
    }
}

public static class Time {
    public static float time => (float)Host.now;
    public static float deltaTime { get; internal set; }
}

public static class Application {
    public static string loadedLevelName => Host.scene;
}

// Ints kept for the life of the process.
public static class PlayerPrefs {
    internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
    public static bool HasKey (string key) => ints.ContainsKey(key);
    public static int GetInt (string key) => ints.GetValueOrDefault(key);
    public static void SetInt (string key, int value) => ints[key] = value;
    public static void Save () { }
}

public static class Debug {
    public static void Log (object message) => Console.Error.WriteLine(message);
}

public static class Random {
    static readonly System.Random random = new System.Random();
    // The upper bound is left out.
    public static int Range (int min, int max) => random.Next(min, max);
}
