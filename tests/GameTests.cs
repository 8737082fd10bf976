/*
 * Drives the example host through Program.Play lines and checks the game by reading scene objects
 * by name. Engine, Time, Input and AudioListener are static and shared, hence no parallel runs.
 * Each test restarts through Program.Start, whose Boot resets time, input and the quit flag but
 * not AudioListener.spectrum. Each frame adds 0.02 s times the time scale, and Game spends the
 * first frame in the menu before Hut is built.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays input lines, as the example reads them, on the example's own scenes.
// Screen points: RadioMain 140 352, CrankHandle 400 196, CrankButton 525 196, Map 660 352.
public class GameTests
{
    static void Play(params string[] lines)
    {
        foreach (var line in lines)
            Program.Play(line);
    }

    // Clicks through the menu into the game, then plays the lines.
    static void Game(params string[] lines)
    {
        Program.Start();
        // EndFrame runs before the scene load, so the left button counts as held into Hut: a press
        // there needs a line without left first, as every test gives.
        Play("1 400 300 left");
        Play(lines);
    }

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static float Emission(string name) => Get<Renderer>(name).material.GetFloat("_Emission");

    static int Level => Get<LevelTrackerScript>("LevelTracker").level;

    [Fact]
    public void LeftClickInTheMenuLoadsTheGame()
    {
        Program.Start();
        Play("5 400 300");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Play("1 400 300 left");
        Assert.Equal("Hut", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("RadioMain"));
    }

    /// <summary>
    /// 140 352 hits RadioMain's centre. (140 * 2 / 800 - 1) * tan 30° * 800 / 600 is about -0.5 per
    /// unit of depth, so -2.5 at z 5, and y likewise gives 0.5. The dial takes the 160-pixel drag
    /// as 0.8, which is 0.005 a pixel.
    /// </summary>
    [Fact]
    public void PointingLightsAnInteractableAndPressingDrivesItUntilTheRelease()
    {
        Game("1 140 352");
        Assert.Equal(0.3f, Emission("RadioMain"));
        Assert.Equal(0.3f, Emission("Pointer"));
        Play("1 400 300");
        Assert.Equal(0f, Emission("RadioMain"));
        Play("1 140 352", "1 140 352 left", "1 300 300 left");
        Assert.Equal(0.3f, Emission("RadioMain"));
        Assert.Equal(0.8f, Get<RadioControllerScript>("RadioMain").dialValue, 3);
        Play("1 300 300", "1 400 300");
        Assert.Equal(0f, Emission("RadioMain"));
        Assert.Equal(0.8f, Get<RadioControllerScript>("RadioMain").dialValue, 3);
    }

    [Fact]
    public void TheMouseAtAScreenEdgeTurnsTheCamera()
    {
        // 50 frames are 1 s at 20 degrees a second. 50 more would pass maxLeft, -30, and stop
        // there, and 10 frames at the right edge, 0.2 s, turn back at most 4 degrees.
        Game("50 40 300");
        var look = Get<CameraRotationScript>("Main Camera");
        Assert.Equal(-20f, look.cameraRotation, 3);
        Assert.Equal(-20f * Mathf.Deg2Rad, look.transform.rotation.ToEuler().y, 3);
        Play("50 40 300");
        Assert.InRange(look.cameraRotation, look.maxLeft - 0.41f, look.maxLeft);
        Play("10 400 300");
        Assert.InRange(look.cameraRotation, look.maxLeft - 0.41f, look.maxLeft);
        Play("10 760 300");
        Assert.InRange(look.cameraRotation, look.maxLeft + 3.5f, look.maxLeft + 4);
    }

    [Fact]
    public void DraggingTheDialTunesWithinItsRangeAndTheReadoutAndPointerFollow()
    {
        // 560 pixels right clamp the dial at 1 and 600 pixels left clamp it at 0. The readout
        // spans 100 to 1400, and the pointer moves 0.8 in x, starting from the radio's -2.5 less
        // 0.4.
        Game("1 140 352", "1 140 352 left", "1 700 352 left");
        Assert.Equal(1f, Get<RadioControllerScript>("RadioMain").dialValue);
        Assert.Equal("1400", Get<TextMesh>("FrequencyReadout").text);
        Assert.Equal(-2.1f, Get<Transform>("Pointer").position.x, 3);
        Play("1 100 352 left");
        Assert.Equal(0f, Get<RadioControllerScript>("RadioMain").dialValue);
        Assert.Equal("100", Get<TextMesh>("FrequencyReadout").text);
        Assert.Equal(-2.9f, Get<Transform>("Pointer").position.x, 3);
    }

    [Fact]
    public void TheStationNearestTheDialIsLoudestAndStaticFillsTheRest()
    {
        // 60 pixels give 0.3, the numbers frequency. 5 more, 0.325, split the volume evenly with
        // static. 75 more reach weather's 0.7, which stays silent below level 2.
        Game("1 140 352", "1 140 352 left", "1 200 352 left");
        var numbers = Get<AudioSource>("StationNumbers");
        var weather = Get<AudioSource>("StationWeather");
        var noise = Get<AudioSource>("Static");
        Assert.Equal(1f, numbers.volume, 3);
        Assert.Equal(0f, noise.volume, 3);
        Play("1 205 352 left");
        Assert.Equal(0.5f, numbers.volume, 2);
        Assert.Equal(0.5f, noise.volume, 2);
        Play("1 280 352 left");
        Assert.Equal(0f, weather.volume);
        Assert.Equal(1f, noise.volume);
        Get<LevelTrackerScript>("LevelTracker").level = 2;
        Play("1 280 352 left");
        Assert.Equal(1f, weather.volume, 3);
        Assert.Equal(0f, numbers.volume);
    }

    [Fact]
    public void TheRightStationAtItsMomentRaisesTheLevelOnceAndThePrinterFeedsPaper()
    {
        // The station has played since Hut was built, 434 frames or 8.68 s here; 30 frames later,
        // at 9.28 s, the level has risen.
        Game("1 140 352", "1 140 352 left", "1 200 352 left", "1 200 352", "430 400 300");
        Assert.Equal(0, Level);
        Play("30 400 300");
        Assert.Equal(1, Level);
        Assert.InRange(Get<Renderer>("Paper").material.GetFloat("_Scroll"), -0.108f, -0.104f);
        var head = Get<PrinterHeadMovement>("PrinterHead");
        Assert.True(head.printing);
        Assert.Equal(1f, Get<AudioSource>("PrinterHead").volume);
        Assert.NotEqual(-1.7f, head.transform.position.x, 2);
        Play("160 400 300");
        Assert.Equal(1, Level);
        Assert.Equal(-0.12f, Get<Renderer>("Paper").material.GetFloat("_Scroll"), 3);
        Assert.False(head.printing);
        Get<LevelTrackerScript>("LevelTracker").level = 0;
        Play("1 400 300");
        Assert.Equal(0, Level);
        Get<LevelTrackerScript>("LevelTracker").level = 2;
        Play("950 400 300");
        Assert.Equal(2, Level);
        Get<LevelTrackerScript>("LevelTracker").level = 0;
        // This drag moves the dial 40 pixels more, from 0.3 to 0.5, off both stations. Precision 0
        // rounds both times to whole seconds: 70.5 rounds to even, 70, and so does the 70.1 s of
        // these 3505 frames.
        Play("1 140 352", "1 140 352 left", "1 180 352 left", "1 180 352", "1925 400 300");
        Assert.Equal(70.5f, Time.time, 0);
        Assert.Equal(0, Level);
    }

    [Fact]
    public void ALoudStationShowsItsCaptionsAtTheirTimesUntilItTurnsQuiet()
    {
        // The station has run 1.98 s here, 4.48 s after 125 more frames and 7.68 s after 160 more.
        // The final 100-pixel drag takes the dial from 0.3 to 0.8.
        Game("1 140 352", "1 140 352 left", "1 200 352 left", "1 200 352", "95 400 300");
        var text = Get<TextMesh>("Captions");
        Assert.Equal("Seven. Three. Nine.", text.text);
        Assert.True(Get<Renderer>("Captions").enabled);
        Play("125 400 300");
        Assert.Equal(" ", text.text);
        Play("160 400 300");
        Assert.Equal("Turn the dish to two hundred.", text.text);
        Play("1 140 352", "1 140 352 left", "2 240 352 left");
        Assert.False(Get<Renderer>("Captions").enabled);
        Assert.Equal(" ", text.text);
    }

    [Fact]
    public void DraggingTheCrankTurnsCrankGearBeltsAndDish()
    {
        // 280 pixels make 4.2 turns, 0.015 a pixel. At dishSpeed, 45 degrees a turn, the dish
        // turns 189 degrees, which ToEuler reports as -171.
        Game("1 400 196", "1 400 196 left", "1 680 196 left");
        Assert.Equal(4.2f, Get<CrankAnimMovement>("Crank").turns, 3);
        Assert.Equal(0.2f * Mathf.PI, Get<Transform>("Crank").rotation.ToEuler().y, 3);
        Assert.Equal(94.5f * Mathf.Deg2Rad, Get<Transform>("Gear").localRotation.ToEuler().z, 3);
        Assert.Equal(-1.5f - 0.2f * 0.070098f, Get<Transform>("Belt1").position.y, 4);
        Assert.Equal(-1.5f + 0.2f * 0.070098f, Get<Transform>("Belt2").position.y, 4);
        Assert.Equal(-171f * Mathf.Deg2Rad, Get<Transform>("Dish").rotation.ToEuler().y, 3);
        Assert.Equal("9", Get<TextMesh>("READOUT").text);
    }

    [Fact]
    public void TheCrankButtonRaisesTheLevelOnlyOnTheRightBearingOfACrankLevel()
    {
        Game("30 525 196");
        Get<LevelTrackerScript>("LevelTracker").level = 1;
        Play("1 525 196 left", "1 525 196");
        Assert.Equal(1, Level);
        Assert.InRange(Emission("ButtonWrong"), 0.9f, 1);
        Assert.Equal(0f, Emission("ButtonCorrect"));
        // 52 pixels, 0.78 turns, move the dish about 35 degrees, so it reads 215. 22 pixels back,
        // about 15 degrees, bring it to 200, level 1's bearing.
        Play("30 400 196", "1 400 196 left", "1 452 196 left", "1 452 196", "1 525 196 left", "1 525 196");
        Assert.Equal("215", Get<TextMesh>("READOUT").text);
        Assert.Equal(1, Level);
        Assert.InRange(Emission("ButtonWrong"), 0.9f, 1);
        Play("30 430 196", "1 430 196 left", "1 408 196 left", "1 408 196");
        Assert.Equal("200", Get<TextMesh>("READOUT").text);
        // 0.8 is the stub curve at 0.1: 1 - 0.1 / 0.5. At level 2 the bearing entry is -1, so a
        // press only lights ButtonWrong.
        Play("5 525 196 left", "1 525 196");
        Assert.Equal(2, Level);
        Assert.Equal(0.8f, Emission("ButtonCorrect"), 2);
        Assert.Equal(0f, Emission("ButtonWrong"));
        Play("30 525 196", "1 525 196 left", "1 525 196");
        Assert.Equal(2, Level);
        Assert.InRange(Emission("ButtonWrong"), 0.9f, 1);
    }

    [Fact]
    public void PressingTheMapShowsTheLargeMapUntilTheRelease()
    {
        Game("1 660 352", "5 660 352 left");
        Assert.True(Get<Renderer>("MapLarge").enabled);
        Play("1 660 352");
        Assert.False(Get<Renderer>("MapLarge").enabled);
    }

    [Fact]
    public void TheClockTicksEachSecondAndTheRightButtonRunsItThreeTimesFaster()
    {
        // 61 frames are 1.22 s, one 6-degree tick. Frame sets deltaTime before Update, so with
        // right held the first frame still takes 0.02 s and the other 49 take 0.06 s: 1.22 + 0.02
        // + 2.94 = 4.18, four ticks. Released, frames of 0.06 and 0.02 s reach 4.26.
        Game("60 400 300");
        var tick = Get<AudioSource>("Clock");
        Assert.Equal(6f * Mathf.Deg2Rad, Get<Transform>("ClockHand").localRotation.ToEuler().y, 3);
        Assert.InRange(tick.time, 0.19f, 0.25f);
        Play("50 400 300 right");
        Assert.Equal(4.18f, Time.time, 2);
        Assert.Equal(24f * Mathf.Deg2Rad, Get<Transform>("ClockHand").localRotation.ToEuler().y, 3);
        Assert.Equal(-0.02f, Get<Transform>("ClockButton").localPosition.z);
        Assert.Equal(3f, Get<AudioSource>("StationNumbers").pitch);
        Play("2 400 300");
        Assert.Equal(4.26f, Time.time, 2);
        Assert.Equal(0f, Get<Transform>("ClockButton").localPosition.z);
        Assert.Equal(1f, Get<AudioSource>("StationNumbers").pitch);
    }

    [Fact]
    public void TheSpectrumLineShowsTheListenersSpectrum()
    {
        Game("1 400 300");
        // The spectrum is set after the restart and cleared after one frame, since Boot never
        // resets it. GetSpectrumData pads past the four values with 0, so point 4, at 4 / 64 in x,
        // has height 0.
        AudioListener.spectrum = new[] { 0.5f, 0, 0.1f, 2 };
        Play("1 400 300");
        AudioListener.spectrum = null;
        var line = Get<LineRenderer>("Spectrum");
        Assert.Equal(0.5f, line.GetPosition(0).y, 4);
        Assert.Equal(0.108f, line.GetPosition(2).y, 4);
        Assert.Equal(1f, line.GetPosition(3).y, 4);
        Assert.Equal(4f / 64, line.GetPosition(4).x);
        Assert.Equal(0f, line.GetPosition(4).y);
    }

    [Fact]
    public void MenuCommandsPrintAndFlashAndEscapeEndsTheGame()
    {
        // The menu line runs no frame, so the 10 frames show the print under way; the quit that
        // escape sets is cleared by the next Program.Start.
        Game("menu PrinterHead One Print", "10 400 300");
        Assert.Equal(1f, Get<AudioSource>("PrinterHead").volume);
        Assert.NotEqual(-1.7f, Get<Transform>("PrinterHead").position.x, 2);
        Play("30 400 300", "menu ButtonCorrect test", "1 400 300");
        Assert.InRange(Emission("ButtonCorrect"), 0.9f, 1);
        Assert.False(Engine.quit);
        Play("1 400 300 escape");
        Assert.True(Engine.quit);
    }
}
