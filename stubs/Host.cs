// Stand-in for Unity's player loop, not the engine: the host registers how each scene is laid out
// and runs the frames that Unity would run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.VR;

namespace UnityEngine;

public static class Host {
    public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    public static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<Object> destroyed = new List<Object>();
    static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> waiting = new();
    internal static double now;
    internal static string scene, pending;

    // A new start of the player: no scene, no time, nothing saved, the head straight ahead.
    public static void Reset () {
        objects.Clear();
        destroyed.Clear();
        waiting.Clear();
        now = 0;
        scene = pending = null;
        PlayerPrefs.ints.Clear();
        InputTracking.head = new Vector3();
        InputTracking.forward = 0;
    }

    // Runs one frame of the given length; true when it loaded a scene.
    public static bool Frame (float deltaTime) {
        now += deltaTime;
        Time.deltaTime = deltaTime;
        List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started)) {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled)) {
            behaviour.Call("Update");
        }
        foreach (var wait in waiting.Where(w => now >= w.at).ToList()) {
            waiting.Remove(wait);
            if (!wait.owner.destroyed) {
                Step(wait.owner, wait.routine);
            }
        }
        foreach (Rigidbody body in objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null)) {
            body.transform.position += body.velocity * deltaTime;
        }
        foreach (Object obj in destroyed) {
            if (obj is GameObject gameObject) {
                objects.Remove(gameObject);
                gameObject.components.ForEach(c => c.destroyed = true);
            } else if (obj is Component component) {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
        }
        destroyed.Clear();
        if (pending == null) {
            return false;
        }
        scene = pending;
        pending = null;
        objects.Clear();
        waiting.Clear();
        scenes[scene]();
        return true;
    }

    internal static void Step (MonoBehaviour owner, IEnumerator routine) {
        if (routine.MoveNext()) {
            waiting.Add((owner, routine, now + ((WaitForSeconds)routine.Current).seconds));
        }
    }
}
