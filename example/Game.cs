// The example: it plays the host's part, Unity's with a headset, and no more. It lays the scenes out
// in code, runs frames and turns typed lines into gaze, head and contacts (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.VR;

/// <summary>
/// Holds one set of contacts shared by Command, Run and the scene builders. Start must run before
/// Command, because it resets the host and registers the builders that a load calls.
/// </summary>
public static class Game {
    /// <summary>
    /// Run turns seconds into frames of this length, so "wait 1" runs 50 frames.
    /// </summary>
    const float frame = 0.02f;
    /// <summary>
    /// Objects the ball touches. Each gets OnCollisionStay every frame until "leave" removes it,
    /// and both builders clear the set so no contact outlives its scene.
    /// </summary>
    static readonly HashSet<GameObject> contacts = new HashSet<GameObject>();

    static void Main () {
        Start();
        string line;
        // Reads until input ends. A failing command, such as "wait" with no number or a name that
        // finds nothing, prints the exception's message and the loop goes on.
        while ((line = Console.ReadLine()) != null) {
            try {
                Console.WriteLine(Command(line));
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
        }
    }

    public static void Start () {
        Host.Reset();
        contacts.Clear();
        // The builders are registered before the load, because the host calls scenes[name] when it
        // does the pending load at the end of a frame.
        Host.scenes["main"] = Menu;
        // Both names build the same track.
        Host.scenes["scena"] = Host.scenes["testdrive"] = Track;
        SceneManager.LoadScene("main");
        // One frame does the pending load, and Run then adds a frame so the menu's behaviours get
        // Start.
        Run(frame);
    }

    // Runs one command and answers with the status line.
    public static string Command (string line) {
        // Empty entries are dropped, so doubled spaces do no harm. An empty line has no first word
        // and falls to the usage text.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Null on the menu, which has no ball.
        GameObject ball = GameObject.Find("ball");
        // Null without a second word, or when no object has that name.
        GameObject other = word.Length > 1 ? GameObject.Find(word[1]) : null;
        switch (word.FirstOrDefault()) {
        case "wait":
            // Runs the whole wait and answers at once, without the extra frame the other commands
            // get.
            Run(Number(word[1]));
            return Status();
        case "gaze":
            foreach (string button in new[] { "startButton", "testButton" }) {
                // "gaze test" matches only testButton, as "test" plus "Button", while "away"
                // matches both buttons.
                if (word[1] == "away" || button == word[1] + "Button") {
                    GameObject.Find(button).SendMessage(word[1] == "away" ? "lookAway" : "lookAtMe");
                }
            }
            break;
        case "recenter":
            GameObject.Find("recenterButton").SendMessage("recenterCam");
            break;
        case "head":
            // Pitch, yaw and roll in degrees. GetLocalRotation later subtracts the recentered yaw.
            InputTracking.head = new Vector3(Number(word[1]), Number(word[2]), Number(word[3]));
            break;
        case "hit":
            Collider collider = other.GetComponent<Collider>();
            // A missing or disabled collider is ignored, so "hit startBox" does nothing while the
            // box is off. A repeated hit sends Enter again, but the set still keeps one Stay.
            if (collider != null && collider.enabled) {
                contacts.Add(other);
                Touch(ball, other, "OnCollisionEnter");
            }
            break;
        case "leave":
            // Exit is sent only for an object that was in contact.
            if (contacts.Remove(other)) {
                Touch(ball, other, "OnCollisionExit");
            }
            break;
        case "enter":
            // Triggers go both ways, each side getting the other's Collider. They never join
            // contacts, so they get no Stay.
            other.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
            ball.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
            break;
        default:
            return "commands: wait S, gaze start|test|away, recenter, head PITCH YAW ROLL, hit|leave|enter NAME";
        }
        // One frame lets Update react before the status is read.
        Run(frame);
        return Status();
    }

    /// <summary>
    /// Invariant culture makes "0.5" read the same in every locale. Bad text throws
    /// FormatException.
    /// </summary>
    static float Number (string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Run (float seconds) {
        bool loaded = false;
        // Math.Round rounds halves to even. So "wait 0.9" runs 45 frames, while "wait 0.01" or a
        // negative time runs none.
        for (int i = (int)Math.Round(seconds / frame); i > 0; i--) {
            // Looked up every frame, since a load or restart replaces the ball.
            GameObject ball = GameObject.Find("ball");
            // Stay goes out before the host's frame, so before Update.
            foreach (GameObject other in contacts.ToList()) {
                Touch(ball, other, "OnCollisionStay");
            }
            loaded = Host.Frame(frame);
            // leftie and rightie ride beside the ball, as its children would.
            ball = GameObject.Find("ball");
            if (ball != null) {
                GameObject.Find("leftie").transform.position = ball.transform.position - new Vector3(0, 0, 1);
                GameObject.Find("rightie").transform.position = ball.transform.position + new Vector3(0, 0, 1);
            }
        }
        // A scene loaded in the last frame starts in the next, before it is shown.
        if (loaded) {
            // If this frame loads yet another scene, Run recurses again.
            Run(frame);
        }
    }

    // Both sides of a contact hear of it; the contact point is halfway between them.
    static void Touch (GameObject ball, GameObject other, string message) {
        // A ball at (0,0,0) and the bumper at (-30,0,0) touch at (-15,0,0).
        Vector3 point = (ball.transform.position + other.transform.position) * 0.5f;
        ball.SendMessage(message, new Collision(other, point));
        other.SendMessage(message, new Collision(ball, point));
    }

    static string Status () {
        // The scene name comes first, then each Text as "name: text" in creation order, all joined
        // by " | ". The tests match on this order.
        List<string> shown = new List<string> { Application.loadedLevelName };
        shown.AddRange(Host.objects.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.name + ": " + t.text));
        GameObject ball = GameObject.Find("ball");
        if (ball != null) {
            float pitch = GameObject.Find("rollSound").GetComponent<AudioSource>().pitch;
            shown.Add("ball at " + ball.transform.position + " moving " + ball.GetComponent<Rigidbody>().velocity + " roll pitch " + pitch.ToString("F2", CultureInfo.InvariantCulture));
        }
        return string.Join(" | ", shown);
    }

    /// <summary>
    /// The new GameObject joins the host's objects as it is built, so it lands in the scene being
    /// laid out.
    /// </summary>
    static T Make<T> (string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    // A part the ball can touch.
    static T Solid<T> (string name) where T : Component, new() {
        T part = Make<T>(name);
        // A plain Collider, which "hit" needs.
        part.gameObject.AddComponent<Collider>();
        return part;
    }

    static void Menu () {
        contacts.Clear();
        // Created in the order the status lists them.
        Make<Text>("countdownreal");
        Make<Text>("countdowntest");
        Make<StartScene>("startButton");
        Make<startTestScene>("testButton");
        Make<Text>("lastscore").gameObject.AddComponent<LoadLastScore>();
        Make<recenter>("recenterButton");
    }

    // scena and testdrive: the ball starts on the ground, leftie and rightie beside it.
    static void Track () {
        GameObject ball = Solid<Rigidbody>("ball").gameObject;
        ball.tag = "Player";
        ball.AddComponent<Push>();
        ball.AddComponent<GuideBall>();
        ball.AddComponent<force2>();
        soundControll sounds = ball.AddComponent<soundControll>();
        sounds.ac_rollBall = Make<AudioSource>("rollSound");
        sounds.ac_wall = Make<AudioSource>("wallSound");
        // The ground has a Collider but no Rigidbody, so frames never move it.
        GameObject ground = Make<Collider>("ground").gameObject;
        ground.tag = "Ground";
        Make<Rigidbody>("leftie").transform.position = new Vector3(0, 0, -1);
        Make<Rigidbody>("rightie").transform.position = new Vector3(0, 0, 1);
        // Off at first, so a hit on it is ignored until it is enabled.
        Make<BoxCollider>("startBox").enabled = false;
        Make<Text>("PointsText").gameObject.AddComponent<Points>();
        Make<FollowBall>("camera");
        Make<Collider>("wall").gameObject.tag = "Wall";
        RockaBump bumper = Solid<RockaBump>("bumper");
        bumper.bump = Make<AudioSource>("bumpSound");
        bumper.transform.position = new Vector3(-30, 0, 0);
        // The bumper lies on its side, so its swing about local z shows in the quaternion's y.
        bumper.transform.localRotation = Quaternion.Euler(-90, 0, 0);
        Make<RotirajMe>("spinner");
        Solid<playGhostSound>("ghosts").ac_ghosts = Make<AudioSource>("ghostSound");
        Solid<rewriteupup>("uphill");
        Solid<finito>("finish");
        Solid<restart>("pit");
        contacts.Clear();
        // The ball begins grounded and gets Stay from the ground every frame.
        contacts.Add(ground);
    }
}
