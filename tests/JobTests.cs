/*
 * Checks the game's behaviour by driving it through Game.Load and Game.Run, as the example does,
 * then reading back objects' active flags, slider values, the engine's static switches and the
 * prefs file. All tests share the engine's static state, so parallel runs are off and the
 * constructor resets what a level load keeps. Waits convert at 0.02 seconds a frame, so wait s
 * runs s / 0.02 frames, rounded.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's jobs, driven through the example's levels and commands. The engine's state is static.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every one. Engine.Load does
    /// not reset timeScale, the listener or quit, and deleting the prefs file makes every GetInt
    /// return 0. MainMenu.LevelSelected is not reset here, so tests that rely on it set it first.
    /// </summary>
    public JobTests()
    {
        File.Delete("PlayerPrefs.txt");
        Time.timeScale = 1;
        AudioListener.pause = false;
        Engine.quit = false;
    }

    /// <summary>
    /// Loads the level (null: stays in the current one), runs the commands and returns what the game printed.
    /// </summary>
    static string Play(int? level, params string[] commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        if (level is int n)
            Game.Load(n);
        foreach (var command in commands)
            Game.Run(command);
        return output.ToString();
    }

    /// <summary>
    /// First throws if no object has the name, so a misspelt name fails the test instead of reading
    /// as hidden.
    /// </summary>
    static bool Shown(string name) => Engine.objects.First(o => o.name == name).activeSelf;

    static float Value(string slider) => Engine.objects.First(o => o.name == slider).GetComponent<Slider>().value;

    [Fact]
    public void LoadingScreenSpinsThenResetsTimeScaleAndLoadsTheMenuAfterFiveAndAHalfScaledSeconds()
    {
        // At half scale each frame takes 0.01 off a wait, so 5.5 scaled seconds need 550 frames.
        // 10.9 seconds is 545 frames, five short, and the spinner is expected at 5 × 545 mod 360 =
        // 205 degrees, which is 5 degrees a frame regardless of scale.
        Time.timeScale = 0.5f;
        Play(0, "wait 10.9");
        Assert.Equal(0, Engine.level);
        Assert.Equal(5 * 545 % 360, Engine.objects.First(o => o.name == "Spinner").transform.z);
        Play(null, "wait 0.1");
        Assert.Equal(1, Engine.level);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MenuHidesOneLockPerFinishedLevelHidesTheBannerAndShowsTheMainPanelAfterSevenSeconds()
    {
        // Seven seconds is 350 frames, so 6.9 seconds (345) falls just before the main panel
        // shows. A count of 3 hides Lock1 to Lock3 and leaves Lock4 and the selection lock.
        PlayerPrefs.SetInt("count", 3);
        Assert.Contains("Ad: banner hidden", Play(1, "wait 6.9"));
        Assert.False(Shown("MainPanel"));
        Assert.Equal(new[] { false, false, false, true }, new[] { "Lock1", "Lock2", "Lock3", "Lock4" }.Select(Shown));
        Assert.True(Shown("SelectionLock"));
        Play(null, "wait 0.1");
        Assert.True(Shown("MainPanel"));
    }

    [Fact]
    public void TwentyFinishedLevelsOpenTheSelectionLock()
    {
        PlayerPrefs.SetInt("count", 20);
        Play(1, "wait 0.02");
        Assert.False(Shown("Lock20"));
        Assert.False(Shown("SelectionLock"));
    }

    [Fact]
    public void MenuPanelsOpenAndCloseAndMoreOpensTheStore()
    {
        Play(1, "click play");
        Assert.True(Shown("Levels"));
        Assert.False(Shown("MainPanel"));
        Play(null, "click Back", "click Credits");
        Assert.False(Shown("Levels"));
        Assert.True(Shown("CreditsPanel"));
        Assert.Contains("Ad: Unity ad shown", Play(null, "click BackCredit"));
        Assert.False(Shown("CreditsPanel"));
        Assert.True(Shown("MainPanel"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer", Play(null, "click more"));
    }

    [Fact]
    public void EscapeAsksBeforeQuittingWithAnAd()
    {
        // key escape takes two frames; the first press shows the quit panel, and quitting takes a
        // second press and yes.
        Assert.Contains("Ad: Unity ad shown", Play(1, "key escape"));
        Assert.True(Shown("QuitPanel"));
        Play(null, "click no");
        Assert.False(Shown("QuitPanel"));
        Assert.True(Shown("MainPanel"));
        Assert.False(Engine.quit);
        Assert.Contains("Ad: Unity ad shown", Play(null, "key escape", "click yes"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void SoundButtonsPauseAndResumeTheListenerAndSwapEachOtherWithAClick()
    {
        Assert.Contains("MainMenu: AudioSource plays", Play(1, "click sound_on"));
        Assert.True(AudioListener.pause);
        Assert.True(Shown("SoundOff"));
        Assert.False(Shown("SoundOn"));
        Assert.Contains("MainMenu: AudioSource plays", Play(null, "click sound_off"));
        Assert.False(AudioListener.pause);
        Assert.True(Shown("SoundOn"));
        Assert.False(Shown("SoundOff"));
    }

    [Fact]
    public void LevelButtonLoadsThePlayLevelWithAnAdAndOnlyLevelsOneAndTwoResetTimeScale()
    {
        // timeScale is set to 0 before each load to see which button resets it: Level2 returns it
        // to 1, while Level3 leaves it at 0.
        Time.timeScale = 0;
        Assert.Contains("Ad: interstitial shown", Play(1, "click Level2"));
        Assert.Equal((2, 2, 1f), (Engine.level, MainMenu.LevelSelected, Time.timeScale));
        Time.timeScale = 0;
        Play(1, "click Level3");
        Assert.Equal((2, 3, 0f), (Engine.level, MainMenu.LevelSelected, Time.timeScale));
    }

    [Fact]
    public void CheckpointsLightInTurnAndAFullMeterCompletesTheLevel()
    {
        // One enter leaves only Checkpoint2 shown. After entering the bay, 9.9 seconds falls short
        // of completion and 10 seconds reaches it, and level1 is then expected to read 1.
        MainMenu.LevelSelected = 1;
        Play(2, "enter GloCube");
        Assert.Equal(new[] { false, true, false }, new[] { "Checkpoint1", "Checkpoint2", "Checkpoint3" }.Select(Shown));
        Play(null, "enter Finish", "wait 9.9");
        Assert.False(Shown("Levelcomp"));
        Play(null, "wait 0.1");
        Assert.True(Shown("Levelcomp"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("level1"));
    }

    [Fact]
    public void LeavingTheBayDrainsTheMeter()
    {
        // Enter and leave each run one frame around the 49 frames of wait 0.98, and the meter is
        // checked to three decimal places.
        Play(2, "enter Finish", "wait 0.98", "leave Finish");
        Assert.Equal(9.8, Value("ParkingSlider"), 3);
    }

    [Fact]
    public void MeterStopsWhilePausedAndLevelsAboveTenWriteNoKey()
    {
        MainMenu.LevelSelected = 11;
        // At timeScale 0 the meter stays at 0 through 50 frames, and level 11 writes no key, so
        // the prefs file deleted by the constructor is never created.
        Time.timeScale = 0;
        Play(2, "enter Finish", "wait 1");
        Assert.Equal(0, Value("ParkingSlider"));
        Assert.False(File.Exists("PlayerPrefs.txt"));
    }

    [Fact]
    public void CrashHitsDrainLifeAndTheHitAtTenFailsOneSecondLater()
    {
        // Nine hits leave 10 life. A routine started during a frame's events is stepped in that
        // same frame, so the hit frame counts: 1 + 48 + 1 = 50 frames of 0.02 make the second, and
        // the fail shows on the last one.
        Play(2, Enumerable.Repeat("hit crash", 9).ToArray());
        Assert.Equal(10, Value("LifeSlider"));
        Play(null, "hit crash", "wait 0.96");
        Assert.False(Shown("LevelFail"));
        Assert.Equal(1, Time.timeScale);
        Play(null, "wait 0.02");
        Assert.True(Shown("LevelFail"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void FinishingANewLevelRaisesTheCountThatTheNextRunsMenuUnlocks()
    {
        // Finishing level 3 at count 2 raises the count to 3; replaying the same level leaves it
        // at 3, and the next menu hides Lock3 but not Lock4.
        PlayerPrefs.SetInt("count", 2);
        MainMenu.LevelSelected = 3;
        Assert.Contains("Ad: Heyzap, Unity and AdMob ad shown", Play(2, "hit Finish"));
        Assert.True(Shown("Levelcomp"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(3, PlayerPrefs.GetInt("count"));
        Play(2, "hit Finish");
        Assert.Equal(3, PlayerPrefs.GetInt("count"));
        Play(1, "wait 0.02");
        Assert.Equal(new[] { false, true }, new[] { "Lock3", "Lock4" }.Select(Shown));
    }

    [Fact]
    public void CrashShowsTheCrashImageForTwoSecondsThenFails()
    {
        // The hit frame plus the 98 frames of 1.96 seconds is one frame short of two seconds, and
        // the next frame brings LevelFail and an interstitial.
        Play(2, "hit Crash", "wait 1.96");
        Assert.True(Shown("Crash"));
        Assert.False(Shown("LevelFail"));
        Assert.Contains("Ad: interstitial shown", Play(null, "wait 0.02"));
        Assert.False(Shown("Crash"));
        Assert.True(Shown("LevelFail"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ATagNoScriptReactsToChangesNothing()
    {
        Play(2, "wait 0.02");
        var before = Game.State();
        Play(null, "hit GloCube", "enter crash", "leave Crash");
        Assert.Equal(before, Game.State());
    }

    [Fact]
    public void SteeringWheelAndMuteToggleFollowTheirObjects()
    {
        Play(2, "off SteeringWheel", "on MuteToggle");
        Assert.False(RCCCarControllerV2.SteeringDraw);
        Assert.True(AudioListener.pause && musicONOFF.isSound);
        Play(null, "on SteeringWheel", "off MuteToggle");
        Assert.True(RCCCarControllerV2.SteeringDraw);
        Assert.False(AudioListener.pause || musicONOFF.isSound);
    }

    [Fact]
    public void BackButtonQuitsOnlyWhenTheExitAdDoesNotTakeThePress()
    {
        // The first escape is taken by the loaded exit ad, and showing the ad clears the wrapper's
        // flag, so the second press is not taken and quits.
        Assert.Contains("StartApp: exit ad shown", Play(2, "key escape"));
        Assert.False(Engine.quit);
        Play(null, "key escape");
        Assert.True(Engine.quit);
    }
}
