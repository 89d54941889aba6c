/*
 * Drives the example game through its menus, mission and endless scenes with typed commands, and
 * checks what it prints, draws, stores and leaves in its statics. Start calls Engine.Reset,
 * registers the scenes, sets the shared statics and loads one scene; Run then feeds commands to
 * Program.Execute, and Capture collects what both print. Drawn and Playing read back Engine.drawn
 * and an animal's Animation, while AimAt and Fire aim at a target and press the fire button. Every
 * test calls Start before Run, and some call it again to begin afresh.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of shared/jobs.md, played through the example's scenes and typed commands, then the
/// rules that they rest on. Screen points are from the top left, on a 1024x768 screen.
/// </summary>
public class JobTests
{
    /// <summary>
    /// 670 down from the top of the 768-pixel screen is 98 up from the bottom, so (940, 98) lies in
    /// the fire button's inset (880, 40, 120, 120) that Scenes.Player sets; "touch 940 510"
    /// likewise lands at height 258, in the zoom button's (880, 200, 120, 120).
    /// </summary>
    const string Fire = "touch 940 670 Stationary";

    /// <summary>A new player in that scene, with the game's statics as the main menu, where the game starts, leaves them.</summary>
    static string Start(string scene)
    {
        Engine.Reset();
        Scenes.Register();
        MainMenu.totalMission = 4;
        SelectGameMode.selectedObject = 0;
        LevelMapScript.seletedLevel = 0;
        // A test that ends a round leaves gameOver set, so it is cleared here for the next test.
        Controller.gameOver = false;
        return Capture(() => Engine.Load(scene));
    }

    /// <summary>Types the commands and returns what the game printed.</summary>
    static string Run(params string[] commands) => Capture(() => Array.ForEach(commands, Program.Execute));

    static string Capture(Action play)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            play();
        }
        finally
        {
            // Restored in finally, so a failing command still gives the console back to the test
            // runner.
            Console.SetOut(console);
        }
        // MonoBehaviour.Call and Coroutine.Step report a script's exception as a printed line and
        // play on, so this check is what turns such an error into a failed test.
        Assert.DoesNotContain("Exception", printed.ToString());
        return printed.ToString();
    }

    /// <summary>
    /// Height 0.5 is the player's height in Scenes.Player, so the aim is level with the player.
    /// </summary>
    static string AimAt(GameObject target) => FormattableString.Invariant($"aim {target.transform.position.x} 0.5 {target.transform.position.z}");

    static bool Drawn(string style, string text = "") => Engine.drawn.Any(d => d.style == style && (text == "" || d.text == text));

    static string Playing(string name) => GameObject.Find(name).GetComponent<Animation>().playing;

    [Fact]
    public void MainMenuAsksForAdsDrawsAndItsButtonsLeadOn()
    {
        string said = Start("Main Menu") + Run("wait 0.02");
        Assert.Contains("AdMob: banner requested", said);
        Assert.Contains("AdMob: interstitial requested", said);
        Assert.Contains("Unity Ads: initialize", said);
        Assert.True(Drawn("logo") && Drawn("bestScore") && Drawn("def", "0"));
        Assert.Contains("open URL: https://play.google.com/store/apps/developer?", Run("click 680 650", "wait 0.02"));
        Assert.Contains("open URL: https://play.google.com/store/apps/details?", Run("click 900 650", "wait 0.02"));
        Assert.Contains("quit", Run("key Escape", "wait 0.02"));
        Assert.True(Engine.quit);
        Engine.quit = false;
        Assert.Contains("scene loaded: SelectObjective", Run("click 800 450", "wait 0.02"));
    }

    [Fact]
    public void EachSoundClickFlipsItsSettingOnceAndEffectsFollowFX()
    {
        Start("Main Menu");
        string first = Run("wait 0.04");
        Assert.Contains("music on: menu theme", first);
        // The menu theme must start as music, not be played as a one-shot sound.
        Assert.DoesNotContain("sound: menu theme", first);
        // The music button sets "Music" to 1, stops the menu theme and plays the click; a second
        // press sets 0 and starts the Sound object's "menu music".
        string said = Run("click 250 650", "wait 0.04");
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Contains("music off: menu theme", said);
        Assert.Contains("sound: click", said);
        Assert.Contains("music on: menu music", Run("click 250 650", "wait 0.04"));
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));

        // The FX button plays no click as it turns effects off ("FX" 1); while off, other buttons
        // stay silent too, and pressing it again sets 0 and clicks.
        Assert.DoesNotContain("sound: click", Run("click 480 650", "wait 0.02"));
        Assert.Equal(1, PlayerPrefs.GetInt("FX"));
        Assert.DoesNotContain("sound: click", Run("click 680 650", "wait 0.02"));
        Assert.Contains("sound: click", Run("click 480 650", "wait 0.02"));
        Assert.Equal(0, PlayerPrefs.GetInt("FX"));
    }

    [Fact]
    public void MissionSelectStepsThroughTheAnimalsAndLeadsOn()
    {
        Start("SelectObjective");
        SelectGameMode.selectedObject = 2;
        // 2 is set before the first frame, yet one click on the right at 900 350 is expected to
        // leave 1.
        Run("wait 0.02", "click 900 350", "wait 0.04");
        Assert.Equal(1, SelectGameMode.selectedObject);
        Assert.NotNull(GameObject.Find("Zebra preview"));
        Assert.Null(GameObject.Find("Rabbit preview"));
        Run("click 140 350", "wait 0.04");
        Assert.Equal(0, SelectGameMode.selectedObject);
        Assert.NotNull(GameObject.Find("Rabbit preview"));
        Assert.Contains("scene loaded: LevelOnMap", Run("click 850 680", "wait 0.02"));

        Start("SelectObjective");
        Assert.Contains("scene loaded: Main Menu", Run("wait 0.02", "click 100 680", "wait 0.02"));
    }

    [Fact]
    public void NextAndPreviousAreHiddenAtTheEnds()
    {
        Start("SelectObjective");
        Run("wait 0.02", "click 140 350", "wait 0.02");
        Assert.False(Drawn("btnPrevious"));
        Assert.Equal(0, SelectGameMode.selectedObject);
        // Four clicks on next from 0 reach 3 after three; the fourth meets a hidden button and
        // changes nothing.
        Run("click 900 350", "wait 0.02", "click 900 350", "wait 0.02", "click 900 350", "wait 0.02", "click 900 350", "wait 0.02");
        Assert.False(Drawn("btnNext"));
        Assert.Equal(3, SelectGameMode.selectedObject);
        Assert.Equal(new[] { "Bear preview" }, Engine.objects.Where(o => o.activeSelf && o.name.EndsWith("preview")).Select(o => o.name));
    }

    [Fact]
    public void OnlyAClickOnTheMapTriggerLoadsTheMap()
    {
        Start("SelectObjective");
        Assert.DoesNotContain("scene loaded", Run("click 300 100", "wait 0.02"));
        GameObject rock = new GameObject("Rock");
        rock.transform.position = new Vector3(0, 0, 5);
        rock.AddComponent<BoxCollider>();
        // The centre of 1024x768 is 512 384; the ray meets the rock's face at z 4.5 before the
        // trigger's at 9.5 (scale 3 by 3 by 1 around z 10), so the rock takes the click until it
        // is made inactive.
        Assert.DoesNotContain("scene loaded", Run("click 512 384", "wait 0.02"));
        rock.SetActive(false);
        Assert.Contains("scene loaded: LevelOnMap", Run("click 512 384", "wait 0.02"));
    }

    [Fact]
    public void AClickPicksAnimalOne()
    {
        Start("SelectGameMode");
        Run("click 100 100", "wait 0.02");
        Assert.Equal(1, SelectGameMode.selectedObject);
    }

    [Fact]
    public void ModeSelectSetsEndlessModeAndLoadsItsScene()
    {
        Start("SelectGameMode");
        Assert.Contains("scene loaded: EndLessScene", Run("click 840 400", "wait 0.02"));
        Assert.True(MainMenu.IsEndLessMode);
        Start("SelectGameMode");
        Assert.Contains("scene loaded: SelectObjective", Run("click 890 510", "wait 0.02"));
        Assert.False(MainMenu.IsEndLessMode);
    }

    [Fact]
    public void ModeSelectBackLoadsTheMainMenu()
    {
        Start("SelectGameMode");
        Assert.Contains("scene loaded: Main Menu", Run("click 830 630", "wait 0.02"));
    }

    [Fact]
    public void ALevelTapShowsTheInterstitialThenLoadsTheMission()
    {
        Start("LevelOnMap");
        SelectGameMode.selectedObject = 1;
        Assert.Contains("sound: click", Run("click 150 160", "wait 0.02"));
        Assert.Equal(1, LevelMapScript.seletedLevel);
        Assert.True(Drawn("loading"));
        // The clicks and waits put the interstitial between 2.92 and 3.12 seconds after the tap,
        // and the scene load after that, by 4.12 seconds.
        Assert.DoesNotContain("interstitial shown", Run("wait 2.9"));
        string said = Run("wait 0.2");
        Assert.Contains("AdMob: interstitial shown", said);
        Assert.DoesNotContain("scene loaded", said);
        Assert.Contains("scene loaded: ObjectiveScene", Run("wait 1"));
    }

    [Theory]
    [InlineData(1, "UnlockLevel2", 2)]
    [InlineData(0, "LockLevel", 0)]
    [InlineData(7, null, 0)]
    public void ALevelKeyOpensLocksOrHidesItsButton(int key, string style, int selected)
    {
        Start("LevelOnMap");
        SelectGameMode.selectedObject = 2;
        // Keys are "Level", the animal index plus one, "_" and the level: animal 2, level 2 here.
        PlayerPrefs.SetInt("Level3_2", key);
        Run("wait 0.02");
        // Key 1 should draw an unlocked button, key 0 a locked one, and key 7 nothing at x 20,
        // hence the null style and no selection.
        Assert.Equal(style, Engine.drawn.SingleOrDefault(d => d.rect.x == 20).style);
        Run("click 70 400", "wait 0.02");
        Assert.Equal(selected, LevelMapScript.seletedLevel);
    }

    [Fact]
    public void AnotherAnimalShowsOnlyBackWhichScalesWithTheScreen()
    {
        Start("LevelOnMap");
        // Index 4 is past the four animals of the scenes, so only the background and back button
        // are drawn.
        SelectGameMode.selectedObject = 4;
        Run("screen 2048 1536", "wait 0.02");
        Assert.Equal(new[] { "stylebackGround", "btnBack" }, Engine.drawn.Select(d => d.style));
        Assert.Equal("(80, 1248, 260, 220)", Engine.drawn[1].rect.ToString());
        // (200, 1350) lies within the back button's drawn rect, x 80 to 340 and y 1248 to 1468.
        Assert.Contains("scene loaded: SelectObjective", Run("click 200 1350", "wait 0.02"));
    }

    [Fact]
    public void EnteringAMissionShowsItsLevelAndDropsTheMenuSound()
    {
        Start("LevelOnMap");
        SelectGameMode.selectedObject = 2;
        // The tap at 350 330 is expected to pick level 3 of animal 2, opened by this key; 4.12
        // seconds covers the ad and load timed above.
        PlayerPrefs.SetInt("Level3_3", 1);
        Run("click 350 330", "wait 4.1", "wait 0.02");
        Assert.Null(GameObject.Find("Sound"));
        Assert.Equal(new[] { "Fox mission" }, Engine.objects.Where(o => o.activeSelf && o.name.EndsWith("mission")).Select(o => o.name));
        Assert.Equal(new[] { "Fox level 3" }, Engine.objects.Where(o => o.activeSelf && o.name.Contains("level")).Select(o => o.name));

        Start("ObjectiveScene");
        SelectGameMode.selectedObject = 1;
        LevelMapScript.seletedLevel = 4;
        Run("wait 0.02");
        // Merely entering level 4 of animal 1 is expected to store key "Level2_4" as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Level2_4"));
        Assert.NotNull(GameObject.Find("Zebra level 4"));
    }

    [Fact]
    public void KillingTheLastEnemyCompletesTheMission()
    {
        Start("ObjectiveScene");
        LevelMapScript.seletedLevel = 1;
        Run("wait 0.2");
        // Each level in ObjectiveScene holds one animal tagged "Enemy", so one kill completes it.
        Assert.Equal(1, MissionCompletion.TotalEnemy);
        Assert.False(MissionCompletion.IsMissionComplete || Controller.gameOver);
        Run(AimAt(GameObject.Find("Rabbit")), Fire, "wait 0.04");
        Assert.True(MissionCompletion.IsMissionComplete && Controller.gameOver);
    }

    [Fact]
    public void TheCountdownDrawsItsTimer()
    {
        Start("ObjectiveScene");
        Run("wait 1");
        // One second into the round the clock reads 01:59, so it counts down from two minutes.
        Assert.True(Drawn("", "timer") && Drawn("def", "01:59"));
    }

    [Fact]
    public void TheCountdownTurnsToDangerAndEndsTheGameOnce()
    {
        Start("ObjectiveScene");
        LevelMapScript.seletedLevel = 1;
        Run("wait 80");
        Assert.True(Drawn("def", "00:40"));
        Run("wait 10.5");
        // At 90.5 seconds the clock is under thirty seconds and the style changes to danger.
        Assert.True(Drawn("danger", "00:29"));
        Run("wait 29");
        Assert.True(Drawn("danger", "00:00"));
        // At 119.5 seconds the clock shows 00:00 but the game is not yet over; it ends by 120.5.
        Assert.False(Controller.gameOver);
        Run("wait 1");
        Assert.True(Controller.gameOver);
        Run("wait 0.02");
        Assert.True(Drawn("danger", "00:00"));
        Run("wait 0.02");
        Assert.True(Drawn("danger", "00:00"));
        Controller.gameOver = false;
        Run("wait 1");
        // With gameOver cleared by hand, a further second must not set it again, so the countdown
        // ends the game only once.
        Assert.False(Controller.gameOver);
    }

    [Fact]
    public void FireKillsTheEnemyAheadAndZoomSwitchesTheScope()
    {
        Start("EndLessScene");
        Run("wait 0.1");
        Run(AimAt(GameObject.Find("Stag 1")), Fire, "wait 0.02");
        GUITexture fire = GameObject.Find("Fire button").GetComponent<GUITexture>(), zoom = GameObject.Find("Zoom button").GetComponent<GUITexture>();
        Assert.Equal("fire pressed", fire.texture.name);
        Assert.True(playerController.bearAttack);
        Assert.Equal(1, SpawnStags.enemykilled);
        Assert.Null(GameObject.Find("Stag 1"));
        Run("touch 940 510 Began", "wait 0.02");
        Assert.Equal("zoom pressed", zoom.texture.name);
        // Half of 60, the field of view that GunHanddle.Start saved as normalView.
        Assert.Equal(30, Camera.main.fieldOfView);
        Run("touch 100 100 Ended", "wait 0.02");
        // A release away from both buttons puts both back to their normal textures.
        Assert.Equal("fire zoom", fire.texture.name + " " + zoom.texture.name);
        Run("touch 940 510 Began", "wait 0.02");
        Assert.Equal(60, Camera.main.fieldOfView);
        playerController.player_Health = 0;
        Run("wait 0.02");
        Assert.True(Controller.gameOver);
    }

    [Fact]
    public void AWaveShowsItsBannerAndTheBestCountIsSavedAsItIsPassed()
    {
        Start("EndLessScene");
        Run("wait 0.1");
        // Wave 1 starts with the banner and the kill label at 0/2.
        Assert.True(Drawn("def", "WAVE 1") && Drawn("lablestyle", "0/2"));
        Run(AimAt(GameObject.Find("Stag 1")), Fire, "wait 0.04");
        // The best count is saved as soon as a kill passes it.
        Assert.Equal(1, PlayerPrefs.GetInt("score"));
        Assert.True(Drawn("lablestyle", "1/1"));
        Run("wait 3");
        Assert.False(Drawn("def", "WAVE 1"));
    }

    [Fact]
    public void EachWaveWakesTheEnemiesFromTheKillCountToItsEnd()
    {
        Start("EndLessScene");
        Run("wait 0.02");
        int from = 0;
        foreach (int end in new[] { 2, 6, 12, 20, 30 })
        {
            GameObject[] wave = GameObject.FindGameObjectsWithTag("Enemy");
            // Waves end at 2, 6, 12, 20 and 30 kills, so the second wave is Stags 3 to 6: Range(3,
            // 4).
            Assert.Equal(Enumerable.Range(from + 1, end - from).Select(i => "Stag " + i), wave.Select(o => o.name));
            foreach (GameObject stag in wave)
                Run(AimAt(stag), Fire, "wait 0.02");
            // One more frame passes before the next wave is looked up.
            if (end < 30)
                Run("wait 0.02");
            from = end;
        }
        Assert.Equal(30, SpawnStags.enemykilled);
    }

    [Fact]
    public void TheMainMenuShowsTheBestCountOfTheLastRun()
    {
        string file = Path.GetTempFileName();
        Start("EndLessScene");
        // GetTempFileName leaves an empty file, so the score saved here is the only value the main
        // menu reads back.
        PlayerPrefs.Load(file);
        Run("wait 0.02");
        Run(AimAt(GameObject.Find("Stag 1")), Fire, "wait 0.04");
        PlayerPrefs.Save();
        Start("Main Menu");
        PlayerPrefs.Load(file);
        File.Delete(file);
        Run("wait 0.02");
        Assert.True(Drawn("def", "1"));
    }

    [Theory]
    [InlineData(0, "Rabbit", "run", 80)]
    [InlineData(1, "Zebra", "galop", 80)]
    [InlineData(2, "Fox", "Walk", 20)]
    public void AnAnimalWalksOnTheTerrainTowardAWaypoint(int kind, string name, string walk, float lift)
    {
        Start("ObjectiveScene");
        SelectGameMode.selectedObject = kind;
        LevelMapScript.seletedLevel = 1;
        Run("wait 0.02");
        Transform animal = GameObject.Find(name).transform;
        Vector3 from = animal.position;
        Run("wait 2");
        Assert.Equal(walk, Playing(name));
        // Expects the scale of 2 divided by lift above the flat terrain at 0: 0.025 for lift 80,
        // 0.1 for lift 20.
        Assert.Equal(2 / lift, animal.position.y, 4);
        Assert.InRange((animal.position - from).magnitude, 1, 2.01);
        if (kind == 2)
            Assert.Equal(0, animal.forward.y, 5);
    }

    [Fact]
    public void ThePantherStopsWithinFiveUnitsOfItsWaypoint()
    {
        Start("ObjectiveScene");
        SelectGameMode.selectedObject = 2;
        LevelMapScript.seletedLevel = 1;
        // Objects are kept in creation order and level 1's waypoints are made first, so Take(4)
        // gets those of "Fox level 1" among the twenty.
        foreach (GameObject waypoint in Engine.objects.Where(o => o.name.StartsWith("Fox waypoint")).Take(4))
            waypoint.transform.position = new Vector3(3, 0, 25);
        Run("wait 1");
        Assert.Null(Playing("Fox"));
        Assert.Equal(25, GameObject.Find("Fox").transform.position.z);
    }

    [Theory]
    [InlineData(1, "Clean")]
    [InlineData(2, "Eat")]
    [InlineData(3, "Hiss")]
    [InlineData(4, "Stealth_Idle")]
    [InlineData(5, null)]
    public void TheBearPlaysTheIdleOfItsNumber(int level, string idle)
    {
        Start("ObjectiveScene");
        SelectGameMode.selectedObject = 3;
        // Scenes.Animal gives the bear of level n the number n - 1, and for level 5 no animation
        // is expected.
        LevelMapScript.seletedLevel = level;
        Run("wait 0.1");
        Assert.Equal(idle, Playing("Bear"));
        Assert.Equal(0.1f, GameObject.Find("Bear").transform.position.y, 4);
    }
}
