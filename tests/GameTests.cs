/*
 * Each test gets a fresh instance, whose constructor captures console output and restarts the game
 * on the menu with nothing saved. Tests drive the game with the same command strings the console
 * takes, read the returned status line, and look at parts directly by name. Sounds are counted
 * from the captured output, where each play prints its source's name. Track tests load a scene and
 * run one frame, after which Run's extra frame has started it.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.VR;
using Xunit;

// One class, so that the engine's static state is never shared between threads.
public class GameTests {
    /// <summary>
    /// Collects every Console.WriteLine since the constructor, including each sound's "plays" line.
    /// </summary>
    readonly StringWriter console = new StringWriter();

    public GameTests () {
        Console.SetOut(console);
        Game.Start();
    }

    /// <summary>
    /// Runs the commands in order and keeps only the last status.
    /// </summary>
    static string Do (params string[] commands) => Array.ConvertAll(commands, Game.Command)[^1];
    static T Part<T> (string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    static Vector3 Velocity => Part<Rigidbody>("ball").velocity;
    /// <summary>
    /// Counts over all output since the constructor, so a sound heard twice counts two.
    /// </summary>
    int Plays (string sound) => Regex.Matches(console.ToString(), sound + " plays").Count;

    static void Track (string scene) {
        SceneManager.LoadScene(scene);
        Do("wait 0.02");
    }

    [Fact]
    public void StartButtonCountsDownThenLoadsScena () {
        // After "gaze start", the countdown is still blank at 0.9 s and shows 3 at 1.1 s. It drops
        // by one each second, and one second after 0 the scena scene loads.
        Assert.Contains("countdownreal:  |", Do("gaze start", "wait 0.9"));
        Assert.Contains("countdownreal: 3 |", Do("wait 0.2"));
        Assert.Contains("countdownreal: 2 |", Do("wait 1"));
        Assert.Contains("countdownreal: 1 |", Do("wait 1"));
        Assert.Contains("countdownreal: 0 |", Do("wait 1"));
        Assert.StartsWith("scena |", Do("wait 1"));
    }

    [Fact]
    public void TestButtonCountsDownWithoutZeroThenLoadsTestdrive () {
        // Unlike the start countdown, the last value the test countdown shows here is 1, and
        // testdrive loads one second later.
        Assert.Contains("countdowntest: 1 |", Do("gaze test", "wait 1.05", "wait 1", "wait 1"));
        Assert.StartsWith("testdrive |", Do("wait 1"));
    }

    [Fact]
    public void LookingAwayResetsBothCountdowns () {
        // Both countdowns run at once. "gaze away" blanks both, and gazing again restarts from 3.
        Assert.StartsWith("main | countdownreal: 2 | countdowntest: 2 |", Do("gaze start", "gaze test", "wait 2.1"));
        Assert.StartsWith("main | countdownreal:  | countdowntest:  |", Do("gaze away"));
        Assert.StartsWith("main | countdownreal:  | countdowntest: 3 |", Do("gaze test", "wait 1.05"));
    }

    [Fact]
    public void MenuShowsTheSavedLastScoreOrZero () {
        // Reset in the constructor cleared the saved ints, so with nothing saved the menu shows 0.
        Assert.EndsWith("lastscore: Last score: 0", Do("wait 0.02"));
        PlayerPrefs.SetInt("lastscore", 470);
        SceneManager.LoadScene("main");
        Assert.EndsWith("lastscore: Last score: 470", Do("wait 0.02"));
    }

    [Fact]
    public void RecenterMakesThePresentDirectionForward () {
        Do("head 0 30 0");
        // Yaw 30 with no recenter gives a rotation whose y is not zero to three places.
        Assert.NotEqual(0, InputTracking.GetLocalRotation(VRNode.Head).y, 3);
        Do("recenter", "head 0 40 0");
        // Recentering at yaw 30 and then turning to 40 leaves 10 degrees, so y is sin 5°, about
        // 0.087.
        Assert.Equal(Quaternion.Euler(0, 10, 0).y, InputTracking.GetLocalRotation(VRNode.Head).y, 5);
    }

    [Fact]
    public void LaunchKicksTheBallThenClosesTheStartBox () {
        Track("scena");
        // With the head rolled 20 degrees the ball stays still for 2.9 s. Once the head is level,
        // it launches within 0.13 s at x speed -10.
        Do("head 0 0 20", "wait 2.9");
        Assert.False(FollowBall.okToGo);
        Assert.Equal(0, Velocity.sqrMagnitude);
        Do("head 0 0 0", "wait 0.13");
        Assert.True(FollowBall.okToGo && Points.startt > 2.9f && !Part<BoxCollider>("startBox").enabled);
        Assert.Equal(-10, Velocity.x);
        // 0.2 s later the start box is on again and the ball's Push is gone, but its speed is
        // kept.
        Do("wait 0.2");
        Assert.True(Part<BoxCollider>("startBox").enabled);
        Assert.Null(Part<Push>("ball"));
        Assert.Equal(-10, Velocity.x);
    }

    [Fact]
    public void HeadRollSteersAwayFromTheRaisedSide () {
        Track("scena");
        // 24 frames at roll 10 bring the z speed to between -2.7 and -2.5. The same time at roll
        // -10 brings it back near zero, with x unchanged.
        Do("wait 3.2", "head 0 0 10", "wait 0.48");
        Assert.InRange(Velocity.z, -2.7, -2.5);
        Do("head 0 0 -10", "wait 0.48");
        Assert.InRange(Velocity.z, -0.1, 0.1);
        Assert.Equal(-10, Velocity.x, 3);
    }

    [Fact]
    public void CruisePushFollowsTheFlatHeadingUpToTheSpeedCap () {
        Track("scena");
        Do("wait 3.2");
        // Set after launch. In five frames x goes from -1 to -4.2 while y stays 1, so the push
        // acts only along the flat heading. One second later x is still within the cap's range.
        Part<Rigidbody>("ball").velocity = new Vector3(-1, 1, 0);
        Do("wait 0.1");
        Assert.Equal(-4.2, Velocity.x, 3);
        Assert.Equal(1, Velocity.y, 3);
        Do("wait 1");
        Assert.InRange(Velocity.x, -6.22, -5.57);
    }

    [Fact]
    public void BumperSwingsAndScoresTheBall () {
        Track("scena");
        float min = 0, max = 0;
        // Samples the swing over 50 frames, one second in all.
        for (int i = 0; i < 50; i++) {
            Do("wait 0.02");
            min = Math.Min(min, Part<Transform>("bumper").localRotation.y);
            max = Math.Max(max, Part<Transform>("bumper").localRotation.y);
        }
        Assert.InRange(max, 0.14, 0.19);
        Assert.InRange(min, -0.19, -0.14);
        // 2.2 s more launches the ball. The hit then scores 100, plays the bump once and sends the
        // ball back along +x at 10.8.
        Assert.Contains("PointsText: Points: 100 |", Do("wait 2.2", "hit bumper"));
        Assert.Equal(1, Plays("bumpSound"));
        Assert.Equal(10.8, Velocity.x, 3);
    }

    [Fact]
    public void SpinnerTurnsBackAtItsLimits () {
        Track("scena");
        float x = 0, y = 0, z = 0;
        // 100 samples 0.4 s apart cover 40 s of turning. The bounds check that it moves yet stays
        // within its limits.
        for (int i = 0; i < 100; i++) {
            Quaternion now = Part<Transform>("spinner").localRotation;
            x = Math.Max(x, Math.Abs(now.x));
            y = Math.Max(y, Math.Abs(now.y));
            z = Math.Max(z, Math.Abs(now.z));
            Do("wait 0.4");
        }
        Assert.InRange(x + y + z, 0.01, 0.31);
        Assert.InRange(Math.Max(x, z), 0, 0.13);
        Assert.InRange(y, 0, 0.05);
    }

    [Fact]
    public void FinishScoresTheRunAndGoesBackToTheMenu () {
        Track("scena");
        // Bumper, then finish, gives 120, which the menu shows and which is saved as score0.
        Assert.EndsWith("lastscore: Last score: 120", Do("wait 3.2", "hit bumper", "wait 2", "hit finish"));
        Assert.Equal(120, PlayerPrefs.GetInt("score0"));
    }

    [Fact]
    public void FinishKeepsTheTopFiveInOrder () {
        for (int i = 0; i < 5; i++) {
            // Saves 250, 200, 150, 100 and 50. The run's 120 goes in fourth and 50 drops out.
            PlayerPrefs.SetInt("score" + i, 250 - 50 * i);
        }
        Track("scena");
        Do("wait 3.2", "hit bumper", "wait 2", "hit finish");
        Assert.Equal(new[] { 250, 200, 150, 120, 100 }, Array.ConvertAll(new[] { 0, 1, 2, 3, 4 }, i => PlayerPrefs.GetInt("score" + i)));
    }

    [Fact]
    public void TestdriveNeverScores () {
        Track("testdrive");
        // On testdrive the bump still sounds, but no points show and finishing saves nothing.
        Assert.Contains("PointsText:  |", Do("wait 3.2", "hit bumper"));
        Assert.Equal(1, Plays("bumpSound"));
        Assert.EndsWith("lastscore: Last score: 0", Do("wait 2", "hit finish"));
        Assert.False(PlayerPrefs.HasKey("score0"));
    }

    [Fact]
    public void PitRestartsTheScene () {
        Track("testdrive");
        // The pit reloads testdrive, so the ball is back at the origin and still, and okToGo is
        // false again.
        Assert.StartsWith("testdrive | PointsText:  | ball at (0.00, 0.00, 0.00) moving (0.00, 0.00, 0.00)", Do("wait 3.5", "hit pit"));
        Assert.False(FollowBall.okToGo);
    }

    [Fact]
    public void UphillShowsTheHint () {
        Track("scena");
        Assert.Contains("PointsText: Stick to the sides to climb uphill |", Do("enter uphill"));
    }

    [Fact]
    public void GhostsPlayTheirSound () {
        Track("scena");
        Do("enter ghosts");
        Assert.Equal(1, Plays("ghostSound"));
    }

    [Fact]
    public void RollPitchFollowsSpeedAndWallsSound () {
        Track("scena");
        Assert.EndsWith("roll pitch 10.00", Do("wait 3.2"));
        Do("hit wall", "wait 0.1");
        Assert.Equal(1, Plays("wallSound"));
    }

    [Fact]
    public void RollIsSilentInTheAir () {
        Track("scena");
        Do("wait 3.2");
        // Leaving the ground silences the roll within 0.1 s, and touching it again restores pitch
        // 10 after one frame.
        Assert.EndsWith("roll pitch 0.00", Do("leave ground", "wait 0.1"));
        Assert.EndsWith("roll pitch 10.00", Do("hit ground"));
    }
}
