/*
 * Each test builds a fresh level with Start, which a test may call again to begin a new scene, and
 * adds lines to the current level with Do. Expected values are counted in frames of 1/30 s. Run
 * plays one frame before the first line, each mouse or touch line plays one more, and hit plays
 * none. Objects are looked up by name in Engine.Objects, hidden ones included. The knob's centre
 * is at pixel (96, 72) on the 800 by 480 screen, and most presses land there.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Each test loads the example's level through Example.Run and plays typed lines in it.</summary>
public class GameTests
{
    /// <summary>
    /// The joystick's resting place from BuildScene, in screen fractions; knob moves are measured
    /// from it.
    /// </summary>
    static readonly Vector3 KnobRest = new Vector3(0.12f, 0.15f, 0);

    static void Start(params string[] lines) => Example.Run(new StringReader(string.Join("\n", lines)));
    static void Do(params string[] lines) { foreach (var line in lines) Example.Command(line); }
    /// <summary>
    /// Unlike GameObject.Find, this also reaches inactive objects such as Shark2 or boat2, and it
    /// throws if no object has the name.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);
    static Transform Whale => Find("Whale").transform;
    static string Clip => Find("Whale").GetComponent<Animation>().playing;
    static PlayerJoyStickMouse Stick => Find("Joystick").GetComponent<PlayerJoyStickMouse>();
    static int[] Tally => Find("Target_count_script").GetComponent<NoOfKilled>().NoOf_Killed;
    static float Health => Find("HealthBar").GetComponent<UnityEngine.UI.Slider>().value;

    [Fact]
    public void BoatBobsAndRolls()
    {
        Start("wait 1");
        var boat = Find("Boat").transform;
        // Time.time is 31/30 s here: the first frame Start plays plus the 30 frames of "wait 1".
        Assert.Equal(0.2 * Math.Sin(Time.time), boat.position.y, 4);
        Assert.Equal(3 * Math.Sin(Time.time + 1.5), boat.localEulerAngles.z, 4);
    }

    [Fact]
    public void MouseOnTheKnobSteersTheWhale()
    {
        Start("mouse down 96 72", "mouse move 150 72");
        // The pointer is 54 pixels right of the centre, 0.0675 of the width, yet the knob is
        // expected to sit only 0.05 from rest.
        Assert.Equal(0.05, Vector3.Distance(Find("Joystick").transform.position, KnobRest), 4);
        // That is 0.4 degrees of yaw after the single frame of the move.
        Assert.Equal(0.4, Whale.eulerAngles.y, 3);
        Assert.True(Whale.position.z > 0.09);
        Assert.Equal("Swim", Clip);
        Assert.Equal(1, Find("SWIM").GetComponent<AudioSource>().plays);
        Do("wait 1");
        Assert.Equal(2, Find("SWIM").GetComponent<AudioSource>().plays);
        Do("mouse up 150 72");
        Assert.Equal(KnobRest, Find("Joystick").transform.position);
        Assert.Equal("idle", Clip);
    }

    [Fact]
    public void JoystickLetsGoOffTheKnobAndPastAQuarterAndDrivesBackBelowTheLine()
    {
        // (300, 300) lies outside the knob's 64..128 by 40..104 square, so the drag grabs nothing.
        Start("mouse down 300 300", "mouse move 150 72");
        Assert.False(Stick.isJoyStickTouched);
        Assert.Equal(Vector3.zero, Whale.position);

        Start("mouse down 96 72", "mouse move 250 72");
        Assert.False(Stick.isJoyStickTouched);
        Assert.Equal(KnobRest, Find("Joystick").transform.position);
        Assert.Equal("idle", Clip);

        Start("mouse down 96 72", "mouse move 96 20");
        Assert.False(Stick.isMovingBackWard);
        // This repeats the same point: backward motion is expected only from the second frame
        // below the knob.
        Do("mouse move 96 20");
        Assert.True(Stick.isMovingBackWard);
        Assert.True(Whale.position.z < 0);
    }

    [Fact]
    public void TouchSteersOnAndroid()
    {
        Start("platform Android", "touch down 300 300", "touch up 300 300");
        Assert.Equal(Vector3.zero, Whale.position);
        Do("touch down 96 72", "touch move 120 72", "touch move 150 72");
        // "wait 0.1" plays 3 frames, and yaw goes from 0.52 to 1.72, a turn of 0.4 per frame, the
        // same step the mouse test sees.
        Assert.Equal(0.52, Whale.eulerAngles.y, 3);
        Do("wait 0.1");
        Assert.Equal(1.72, Whale.eulerAngles.y, 3);
        Do("touch up 150 72");
        Assert.False(Stick.isJoyStickTouched);
        Assert.Equal(KnobRest, Find("Joystick").transform.position);
        Assert.Equal("idle", Clip);
    }

    [Fact]
    public void SpaceJumpsAndDAttacksHoldingTheJoystickForTheirClips()
    {
        Start("mouse up 96 72", "key Space 0.5"); // the mouse up lets go of a knob that an earlier level held
        // "key Space 0.5" holds Space for 15 frames.
        Assert.Equal(0.67, Whale.position.y, 4);
        Assert.Equal("jump", Clip);
        Assert.False(Stick.isJoyStickTouched);
        Do("wait 0.6");
        Assert.Equal("idle", Clip);
        Assert.False(Stick.isJoyStickTouched);

        Start("mouse down 96 72", "key Space", "wait 1.1");
        Assert.True(Stick.isJoyStickTouched);
        Assert.Equal("Swim", Clip);

        Start("platform IPhonePlayer", "touch down 96 72");
        var z = Whale.position.z;
        // On iPhone, with a touch held, D is expected to leave the whale where it was.
        Do("key D", "wait 0.5");
        Assert.Equal(z, Whale.position.z);

        Start("mouse down 96 72", "key D");
        Assert.False(Stick.isJoyStickTouched);
        z = Whale.position.z;
        Do("wait 0.9");
        Assert.Equal(z, Whale.position.z);
        Find("Whale").GetComponent<Animation>().Play("Attack"); // a marker: the script restores Swim at the clip's end
        Do("wait 0.1");
        Assert.Equal("Swim", Clip);
    }

    [Fact]
    public void BoatAttackWrecksTheBoatWithoutCounting()
    {
        Start("mouse down 96 72", "mouse move 150 72", "mouse up 150 72", "hit Boat");
        var shark2 = Find("Shark2");
        Assert.True(shark2.activeSelf);
        Assert.Equal((Whale.position, Whale.eulerAngles), (shark2.transform.position, shark2.transform.eulerAngles));
        Assert.False(Find("Boat").activeSelf || Find("killer_whale:group").activeSelf);
        Assert.True(Find("boat2").activeSelf);
        Assert.Equal(1, Find("boatcracking").GetComponent<AudioSource>().plays);
        // 1.8 s is 54 frames; boat2 is gone by then, while Shark2 stays until 3 s have passed.
        Do("wait 1.8");
        Assert.False(Find("boat2").activeSelf);
        Assert.True(shark2.activeSelf);
        Do("wait 1.2");
        Assert.False(shark2.activeSelf);
        Assert.True(Find("killer_whale:group").activeSelf);
        Assert.Equal(new int[4], Tally);
    }

    [Fact]
    public void KillsCountAtObjectNoInTheirLevels()
    {
        // object_no 2 picks slot 2, and the kill is expected to land once 3 s (90 frames) have
        // passed since the hit, not by 87.
        Start("pref object_no 2", "hit TubePerson", "wait 2.9");
        Assert.Equal(0, Tally[2]);
        Do("wait 0.1");
        Assert.Equal(1, Tally[2]);
        Do("hit Jetski", "wait 3");
        Assert.Equal(new[] { 0, 0, 2, 0 }, Tally);

        // Start clears PlayerPrefs, so object_no now reads 0 and later kills go to slot 0; hunter1
        // in Scene1 is expected not to count.
        Start("level Scene1", "hit hunter1", "wait 3");
        Assert.Equal(new int[4], Tally);
        Do("level Scene4", "hit hunter2");
        Assert.True(Find("boat3").activeSelf);
        Assert.False(Find("boat2").activeSelf || Find("waterfall").activeSelf);
        Do("wait 3");
        Assert.Equal(1, Tally[0]);
        Assert.False(Find("boat3").activeSelf || Find("waterfall").activeSelf);

        Start("level Scene2", "hit Diver", "wait 1.5");
        Assert.Equal(new int[4], Tally);
        // In Scene7 the Diver counts by 1.5 s (45 frames), while in Scene2 it has not counted by
        // then.
        Start("level Scene7", "hit Diver", "wait 1.4");
        Assert.Equal(0, Tally[0]);
        Do("wait 0.1");
        Assert.Equal(1, Tally[0]);

        // Fishes is expected to bring AttackShark out for 1.5 s and count nothing.
        Start("hit Fishes", "wait 1.4");
        Assert.True(Find("AttackShark").activeSelf);
        Do("wait 0.1");
        Assert.False(Find("AttackShark").activeSelf);
        Assert.True(Find("killer_whale:group").activeSelf);
        Assert.Equal(new int[4], Tally);
    }

    [Fact]
    public void DolphinSwimsAndRestoresHealthInSurvivalOnly()
    {
        Start("level Survival", "hit Dolphin");
        Assert.True(Find("Dolphin").GetComponent<Animator>().GetBool("IsSwim"));
        Assert.True(Find("Dolphin").GetComponent<SWS.splineMove>().enabled);
        Assert.True(Find("Dolphin").activeSelf);
        Assert.False(Find("HurtDolphin").activeSelf);
        // In Survival, each hit is expected to raise 50 to 60 and 95 to 100, but to leave 0 at 0.
        Assert.Equal(60, Health);
        Do("health 95", "hit Dolphin");
        Assert.Equal(100, Health);
        Do("health 0", "hit Dolphin");
        Assert.Equal(0, Health);

        Start("level Scene1", "hit Dolphin");
        Assert.True(Find("Dolphin").GetComponent<Animator>().GetBool("IsSwim"));
        // Outside Survival, the health is untouched and HurtDolphin stays shown.
        Assert.Equal(50, Health);
        Assert.True(Find("HurtDolphin").activeSelf);
    }

    [Fact]
    public void TurretFacesTheWhaleOffsetAndStopsWhileTheModelIsHidden()
    {
        Start("mouse down 96 72", "mouse move 150 72", "wait 0.5");
        var turret = Find("Turret").transform;
        // The turret stands at (0, 1, 10); the expected yaw points at the whale shifted 3.5 along
        // x, with no pitch.
        Assert.Equal(Math.Atan2(Whale.position.x - 3.5, Whale.position.z - 10) * 180 / Math.PI, turret.eulerAngles.y, 3);
        Assert.Equal(0, turret.eulerAngles.x, 3);
        Do("hit Boat");
        var aim = turret.eulerAngles;
        var whale = Whale.position;
        Do("wait 1");
        Assert.NotEqual(whale, Whale.position);
        // While the model is hidden after the boat hit, the whale still moves, but the aim is
        // expected to hold.
        Assert.Equal(aim, turret.eulerAngles);
    }
}
