/*
 * Checks the Utilss screen-mapping helpers, back-key detection and network check, plus
 * StaticVariables.resetValues, against expected numbers. Each test sets shared static state
 * (Screen size, Input keys, Application reachability, StaticVariables fields) and then reads it
 * back through the code under test.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static Unity and game state, so the assembly attribute above runs them one at a
/// time to keep one test's settings from leaking into another.
/// </summary>
public class UtilssTests
{
    [Fact]
    public void MapsThe800By480LayoutToTheScreen()
    {
        Engine.Clear();
        Screen.width = 1920;
        Screen.height = 1080;
        // A 400 by 240 design point, the centre of 800 by 480, maps to the screen centre 960 by
        // 540, and percX(200) gives 200 times 2.4, which is 480.
        Assert.Equal(960, Utilss.getX(400), 3);
        Assert.Equal(540, Utilss.getY(240), 3);
        Assert.Equal(480, Utilss.percX(200), 3);
        Assert.Equal(1080, Utilss.percY(480), 3);
        // Only x is widened: 10 becomes about 10.6667, and y and z stay as given.
        var v = Utilss.getVector3(new Vector3(10, 2, 3));
        Assert.Equal((10.6667, 2.0, 3.0), (System.Math.Round(v.x, 4), v.y, v.z));

        var panel = new GameObject("panel").transform;
        panel.localScale = new Vector3(1, 2, 3);
        panel.localPosition = new Vector3(3, 4, 5);
        Assert.Equal(1.18519, Utilss.getMultiObjectX(panel), 4);
        Assert.Equal(5.33333, Utilss.getMultiObjectY(panel), 4);
        Assert.Equal(3.55556, Utilss.getMultiObjPosX(3), 4);
        // Scale x 1 becomes about 1.18519 and position x 3 becomes 3.55556, the same factor of
        // about 1.185 that getMultiObjPosX gives, while y and z are left alone.
        Utilss.makeMultiresObject(panel);
        Assert.Equal((1.18519, 2.0, 3.0), (System.Math.Round(panel.localScale.x, 5), panel.localScale.y, panel.localScale.z));
        Assert.Equal((3.55556, 4.0, 5.0), (System.Math.Round(panel.localPosition.x, 5), panel.localPosition.y, panel.localPosition.z));
    }

    [Fact]
    public void BackKeyIsEscapeForOneFrame()
    {
        Engine.Clear();
        Input.Key(KeyCode.Escape, true);
        Assert.True(new Utilss().isBackKeyPressed());
        // After one 1/30-second frame the held Escape no longer counts, so the check is true only
        // on the frame the key goes down.
        Engine.Step(1 / 30f);
        Assert.False(new Utilss().isBackKeyPressed());
    }

    [Theory]
    [InlineData(NetworkReachability.NotReachable, false)]
    [InlineData(NetworkReachability.ReachableViaCarrierDataNetwork, true)]
    [InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, true)]
    public void InternetIsConnectedOverWifiOrMobileData(NetworkReachability reachability, bool connected)
    {
        Application.internetReachability = reachability;
        Assert.Equal(connected, Utilss.isInternetConnected());
    }

    [Fact]
    public void ResetValuesKeepsScoresModeAndLevel()
    {
        StaticVariables.mHealth = 5;
        StaticVariables.timeFloat = 1;
        StaticVariables.isDeathAppear = StaticVariables.game_Pause = StaticVariables.CrocodileHealth = StaticVariables.TigerAttack = true;
        StaticVariables.NoofAnimalsDied = 3;
        StaticVariables.mScore = StaticVariables.score = 7;
        StaticVariables.gameMode = 1;
        StaticVariables.currentLevel = 4;
        // Health returns to 100, time to 60, the death count to zero and all four flags to false,
        // while score, mode and level are kept.
        StaticVariables.resetValues();
        Assert.Equal((100f, 60f, 0), (StaticVariables.mHealth, StaticVariables.timeFloat, StaticVariables.NoofAnimalsDied));
        Assert.False(StaticVariables.isDeathAppear || StaticVariables.game_Pause || StaticVariables.CrocodileHealth || StaticVariables.TigerAttack);
        Assert.Equal((7, 7, 1, 4), (StaticVariables.mScore, StaticVariables.score, StaticVariables.gameMode, StaticVariables.currentLevel));
    }
}
