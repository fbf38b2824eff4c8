/*
 * Plays the game's own scenes end to end under xUnit, one job per test. Each test calls Start to
 * boot the game on its own temporary PlayerPrefs file, drives it with command lines passed through
 * Do to Scenes.Do, then checks the Game_Manager and other singletons, Application.loadedLevel, the
 * lines saved in the prefs file and what was printed to the console. Calling Start again within a
 * test restarts the game on the same file, which is how a test checks that something saved is read
 * back on the next run. Dispose runs after every test and fails it if any printed output mentions
 * an exception.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job played through the example's own scenes, with typed commands as a player's presses.</summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own file; GetTempFileName
    /// creates it empty, and a second Start in the same test reuses it.
    /// </summary>
    readonly string prefs = Path.GetTempFileName();
    /// <summary>
    /// Collects everything printed across all runs within one test, so Count totals include earlier
    /// runs. Dispose also reads it.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Reads the static instance on each access, so after a scene load or a restart it gives
    /// whichever manager is current at that moment.
    /// </summary>
    static Game_Manager Game { get { return Game_Manager.Instance; } }

    /// <summary>Starts the game on this test's own PlayerPrefs file, with these saved lines if any.</summary>
    void Start(params string[] saved)
    {
        // The file is written only when lines are given. With none, it keeps whatever earlier runs
        // in this test saved, or stays empty.
        if (saved.Length > 0) File.WriteAllLines(prefs, saved);
        // Set before Scenes.Start so that this run reads this test's file. The variable is
        // process-wide, which is one more reason tests must not run in parallel.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        // Redirected before the game starts so that messages printed at start-up, such as the ads
        // initialisation, are captured.
        Console.SetOut(output);
        Scenes.Start();
    }

    static void Do(params string[] lines)
    {
        foreach (var line in lines) Scenes.Do(line);
    }

    static void Level(int level)
    {
        // Walks from the main menu into attack mode, picks the level, passes the briefing, and
        // equips the first gun. That last step loads the level's scene.
        Do("Play", "AttackMode", "Level" + level, "Proceed", "Equiplook1");
    }

    static T[] All<T>() where T : Object
    {
        return Object.FindObjectsOfType<T>();
    }

    int Count(string printed)
    {
        // Counts only whole trimmed lines equal to the text, so a line that merely contains it is
        // not counted. For example, each printed "Ads: interstitial" adds one.
        return output.ToString().Split('\n').Count(l => l.Trim() == printed);
    }

    public void Dispose()
    {
        // SceneManager.Call prints a script's exception and lets the frame go on, so without this
        // check a failing script would not fail the test.
        Assert.DoesNotContain("Exception", output.ToString());
    }

    [Fact]
    public void Start_OpensTheMenuWithSavedLocksAndInitialisesAds()
    {
        // LockLevel=3 leaves the first two level locks hidden and shows the other three. gunlock=4
        // leaves only gunLock5 showing.
        Start("LockLevel=3", "gunlock=4");
        Assert.True(Game.MainMenu.activeSelf);
        Assert.False(Game.ModeSelection.activeSelf);
        Assert.Equal(new[] { false, false, true, true, true },
            new[] { Game.LockLevel1, Game.LockLevel2, Game.LockLevel3, Game.LockLevel4, Game.LockLevel5 }.Select(l => l.activeSelf));
        Assert.Equal(new[] { false, false, false, true },
            new[] { Game.gunLock2, Game.gunLock3, Game.gunLock4, Game.gunLock5 }.Select(l => l.activeSelf));
        Assert.Equal(1, Count("Ads: initialised"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void QuitDialog_EscapeOpensIt_NoExitReturns_ExitQuitsAndSaves()
    {
        Start();
        Do("key Escape");
        Assert.True(Game.quitDialog.activeSelf);
        Assert.False(Game.MainMenu.activeSelf);
        Do("NoExit");
        Assert.False(Game.quitDialog.activeSelf);
        Assert.True(Game.MainMenu.activeSelf);
        // Exit sets the quit flag and saves the prefs, including the default sensitivity of 1.
        Do("key Escape", "Exit");
        Assert.True(SceneManager.quit);
        Assert.Contains("Sensitivity=1", File.ReadAllLines(prefs));
    }

    [Fact]
    public void StoreLinks_EachOpensItsOwnAddress()
    {
        Start();
        Do("Moreapps", "RateUS", "Fishhunter", "DinojeepSim");
        // Four distinct lines are expected, so no two of the four buttons may open the same
        // address.
        Assert.Equal(4, output.ToString().Split('\n').Where(l => l.StartsWith("Opening https://")).Distinct().Count());
    }

    [Fact]
    public void Menus_PlayShowsModesWithATopBanner_AndEachBackButtonReturns()
    {
        Start();
        Do("Play");
        Assert.True(Game.ModeSelection.activeSelf);
        Assert.False(Game.MainMenu.activeSelf);
        Assert.Equal(1, Count("Ads: banner at TOP"));
        Do("backMode");
        Assert.True(Game.MainMenu.activeSelf);
        Do("Play", "DefendMode", "BackScence");
        Assert.False(Game.SceneSelection.activeSelf);
        Do("AttackMode", "Level1", "BackDiscription");
        Assert.False(Game.Discription.activeSelf);
        Assert.True(Game.LevelSelection.activeSelf);
        Do("BackLevel");
        Assert.False(Game.LevelSelection.activeSelf);
        Do("Weapons");
        Assert.True(Game.GunSelection.activeSelf);
        Do("BackGunselection");
        Assert.False(Game.GunSelection.activeSelf);
        Assert.True(Game.ModeSelection.activeSelf);
    }

    [Fact]
    public void GunShop_NextAndPreviousStayWithinFiveGuns_AndGunSlectionShowsTheLockOnScreen()
    {
        Start();
        // Next moves to the second gun; GunSlection then shows its lock and no other.
        Do("Weapons", "Next", "GunSlection");
        Assert.True(Game.gunLock2.activeSelf);
        Assert.False(Game.gunLock3.activeSelf);
        // From the second gun (index 1), the four Nexts reach 2, 3 and 4 and then stay at 4, the
        // last of the five guns. Previous then gives 3, so only Guns[3] is active.
        Do("Next", "Next", "Next", "Next", "Previous");
        Assert.Equal(3, Game.currentGun);
        Assert.Equal(new[] { false, false, false, true, false }, Game.Guns.Select(g => g.activeSelf));
    }

    [Fact]
    public void GunPurchase_NeedsTheGunOnScreenAndEnoughTotal_AndIsRememberedOnTheNextRun()
    {
        Start("TotalScore=600");
        // Buying gun 3 while gun 2 is on screen does nothing: no sorry panel, and the total stays
        // 600.
        Do("Weapons", "Next", "Equiplook3");
        Assert.False(Game.Sorrypanel.activeSelf);
        Assert.Equal(600, Score_Count.Instance.TotalScore);
        // With gun 3 on screen, 600 is not enough, so the sorry panel opens and the lock stays.
        Do("Next", "Equiplook3");
        Assert.True(Game.Sorrypanel.activeSelf);
        Assert.True(Game.gunLock3.activeSelf);
        Do("SorryExit");
        Assert.False(Game.Sorrypanel.activeSelf);
        // Buying gun 2 takes the total from 600 to 100, so it costs 500.
        Do("Previous", "Equiplook2");
        Assert.Equal(100, Score_Count.Instance.TotalScore);
        Assert.False(Game.gunLock2.activeSelf);
        // Exit saves the total and the unlocked gun, and the restart on the same file reads both
        // back.
        Do("Menu", "Exit");
        Start();
        Assert.Equal(100, Score_Count.Instance.TotalScore);
        Assert.False(Game.gunLock2.activeSelf);
    }

    [Fact]
    public void Defence_DayLoadsScene2AndNightScene4_EachWithItsMessage()
    {
        Start();
        // A defence scene first opens the gun selection; equipping then loads the day scene (build
        // index 2), or the night scene (index 4) for the second choice.
        Do("Play", "DefendMode", "Scene1");
        Assert.True(Game.GunSelection.activeSelf);
        Do("Equiplook1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Game.daymsg.activeSelf);
        Do("Menu", "Play", "DefendMode", "Scene2", "Equiplook1");
        Assert.Equal(4, Application.loadedLevel);
        Assert.True(Game.nightmsg.activeSelf);
        Assert.False(Game.daymsg.activeSelf);
    }

    [Fact]
    public void Defence_KillingAWaveScoresAndBringsALargerOne()
    {
        Start();
        // After 4 seconds the first wave has two enemies.
        Do("Play", "DefendMode", "Scene1", "Equiplook1", "wait 4");
        Assert.Equal(2, All<movement>().Length);
        // Two shots kill each enemy. Two kills at 20 points each give 40, and the next wave
        // doubles from 2 to 4.
        Do("aim Enemy(Clone)", "Onshoot", "Onshoot", "aim Enemy(Clone)", "Onshoot", "Onshoot");
        Assert.Equal(40, Score_Count.Instance.score);
        Assert.Equal(4, EnemyManager.Instance.objectsToGenerate);
        Do("wait 4");
        Assert.Equal(4, All<movement>().Length);
    }

    [Fact]
    public void Defence_AnEnemyReachingTheEndIsGameOver()
    {
        Start();
        // At 20 seconds no enemy has reached the end yet. By 40 one has, which ends the game and
        // sets the time scale to 0.
        Do("Play", "DefendMode", "Scene1", "Equiplook1", "wait 20");
        Assert.False(Game.GameOverobj.activeSelf);
        Do("wait 20");
        Assert.True(Game.GameOverobj.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Attack_Level1_BriefingThenClearedByShootingItsGuards_UnlocksLevel2()
    {
        Start();
        Do("Play", "AttackMode", "Level1");
        Assert.StartsWith("Attack The Enemy Base", Game.discriptiontxt.text);
        Do("Proceed", "Equiplook1");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(3, LevelManager.Instance.Enemiesnum);
        Assert.Equal("02:00", Game.Tim.text);
        // Level 1 has three guards, each killed by two shots. Clearing it freezes time and unlocks
        // the next level.
        for (int i = 0; i < 3; i++) Do("aim Guard", "Onshoot", "Onshoot");
        Assert.True(Game.LevelCleared.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Game.LockLevel1.activeSelf);
        Do("Exit");
        Start();
        Assert.False(Game.LockLevel1.activeSelf);
        Assert.True(Game.LockLevel2.activeSelf);
        Do("Exit");
        // The save already says LockLevel=4; clearing level 1 again leaves that value as it is,
        // not lowered.
        Start("LockLevel=4");
        Level(1);
        for (int i = 0; i < 3; i++) Do("aim Guard", "Onshoot", "Onshoot");
        Do("Exit");
        Assert.Contains("LockLevel=4", File.ReadAllLines(prefs));
    }

    [Fact]
    public void Attack_Level2_AHitAlertsTheGuardsWithin12Only()
    {
        Start();
        Level(2);
        Assert.Equal(6, LevelManager.Instance.Enemiesnum);
        Assert.Equal("03:00", Game.Tim.text);
        // One hit alerts only the first three of the six guards, the ones within 12 of the hit
        // one.
        Do("aim Guard", "Onshoot");
        Assert.Equal(new[] { true, true, true, false, false, false }, All<Enemy_static>().Select(e => e.isshooting));
    }

    [Fact]
    public void Attack_Level4_TheTruckSpeedsUpWhenARiderIsHit_AndStopsWhenOneDies()
    {
        Start();
        Level(4);
        var truck = All<Movement_11>().Single();
        // The first hit on a rider sets the truck's speed to 10. The second kills the rider, which
        // sets the speed to 0 and stops the tyre under child 8.
        Do("wait 1", "aim Rider", "Onshoot");
        Assert.Equal(10, truck.speed);
        Do("aim Rider", "Onshoot");
        Assert.Equal(0, truck.speed);
        Assert.False(truck.transform.GetChild(8).GetComponent<TyreRotation>().enabled);
        Do("aim Rider", "Onshoot", "Onshoot");
        Assert.True(Game.LevelCleared.activeSelf);
    }

    [Fact]
    public void Attack_Level5_TroopsAlertWithin20_AndADeadOneIsNotHitOrCountedAgain()
    {
        Start();
        Level(5);
        var troops = All<Movement_11>();
        // Troops within 20 of the hit one start shooting; the sixth, farther away, does not.
        Do("aim Troop", "Onshoot");
        Assert.Equal(new[] { true, true, true, true, true, false }, troops.Take(6).Select(t => t.isShooting));
        // The troop dies on the second shot. The next two shots neither hit it again nor count it
        // again, so the kill count stays 1 and its animator state is 4.
        Do("Onshoot", "Onshoot", "Onshoot");
        Assert.Equal(1, LevelManager.Instance.EnemiesKill);
        Assert.Equal(4, troops[0].GetComponent<Animator>().GetInteger("enemy_state"));
        // Thirteen more kills bring the total to 14, which clears the level.
        for (int i = 0; i < 13; i++) Do("aim Troop", "Onshoot", "Onshoot");
        Assert.Equal(14, LevelManager.Instance.EnemiesKill);
        Assert.True(Game.LevelCleared.activeSelf);
    }

    [Fact]
    public void Attack_Level6_TenParatroopersDropLandAndShoot_AndKillingThemClearsTheLevel()
    {
        Start();
        Level(6);
        // By 30 seconds the first paratrooper has landed, dropped its parachute, started shooting
        // and hurt the player.
        Do("wait 30");
        var first = All<Paratroper_Rotation>()[0];
        Assert.True(first.IsShooting);
        Assert.Null(first.Parachut.transform.parent);
        Assert.True(Player_EnergyBar.Instance.player_health < 200);
        Do("aim Paratrooper(Clone)", "Onshoot", "Onshoot", "wait 1");
        Assert.Equal(4, All<Paratroper_Rotation>().Single(p => p.Isdead).anim.GetInteger("enemy_state"));
        // Shoots while any collider is still enabled and otherwise waits for more paratroopers to
        // land. The loop is capped at 100 rounds so a stuck level cannot hang the test.
        for (int shots = 0; shots < 100 && !Game.LevelCleared.activeSelf; shots++)
        {
            if (All<BoxCollider>().Any(c => c.enabled)) Do("aim Paratrooper(Clone)", "Onshoot", "Onshoot");
            else Do("wait 1");
        }
        Assert.True(Game.LevelCleared.activeSelf);
        // Dead paratroopers stay in the world, so all 10 are still found.
        Assert.Equal(10, All<Paratroper_Rotation>().Length);
    }

    [Fact]
    public void ShootAndZoomButtons_GoThroughTheGun()
    {
        Start();
        Level(1);
        Do("aim Guard", "Onshoot");
        Assert.Equal(20, All<Enemy_static>()[0].enemyHealth);
        Do("Onzoom");
        Assert.True(Game.Iszoom);
        Do("Onzoom");
        Assert.False(Game.Iszoom);
    }

    [Fact]
    public void PlayerHealth_EachShotEvery3sTakes10_AndZeroIsGameOverOnce()
    {
        Start();
        Level(1);
        // With all three guards alerted, each shot every 3 seconds takes 10, so 200 drops to 170.
        // The bar fills 170 / 200 = 0.85.
        Do("aim Guard", "Onshoot", "wait 3");
        Assert.Equal(170, Player_EnergyBar.Instance.player_health);
        Assert.Equal(0.85f, Game.HealthImage.GetComponent<UnityEngine.UI.Image>().fillAmount, 3);
        Do("wait 20");
        Assert.True(Player_EnergyBar.Instance.player_health <= 0);
        Assert.True(Game.GameOverobj.activeSelf);
        // Health keeps falling after game over, yet the game-over message is printed only once.
        Do("Onshoot", "wait 4");
        Assert.True(Player_EnergyBar.Instance.player_health < -20);
        Assert.Equal(1, Count("i am cumingggggggg"));
    }

    [Fact]
    public void PauseFreezesTheCountdown_ResumeRestartsIt()
    {
        Start();
        Level(1);
        // While paused the countdown stays at 01:59. After Resume, 5 seconds bring it to 01:54.
        Do("Pause", "wait 5");
        Assert.True(Game.PauseMenu.activeSelf);
        Assert.Equal("01:59", Game.Tim.text);
        Do("Resume", "wait 5");
        Assert.True(Game.GamePlay.activeSelf);
        Assert.Equal("01:54", Game.Tim.text);
    }

    [Fact]
    public void Attack_TimeOutIsGameOver_RetryReplaysTheLevel_AndMenuGoesHome()
    {
        Start();
        Level(4);
        // Level 4 allows 60 seconds: at 59 the game is not over, at 61 it is, with the timer at
        // 00:00.
        Do("wait 59");
        Assert.False(Game.GameOverobj.activeSelf);
        Do("wait 2");
        Assert.True(Game.GameOverobj.activeSelf);
        Assert.Equal("00:00", Game.Tim.text);
        // Retry reloads scene 3 with a fresh timer, which runs out again after another 60 seconds.
        Do("Retry", "wait 1");
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(Game.GameOverobj.activeSelf);
        Do("wait 60");
        Assert.True(Game.GameOverobj.activeSelf);
        Do("Menu");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Game.MainMenu.activeSelf);
        Assert.False(Game.GameOverobj.activeSelf);
    }

    [Fact]
    public void AfterALevelIsCleared_NextLevelOpensTheLevelList()
    {
        Start();
        Level(1);
        for (int i = 0; i < 3; i++) Do("aim Guard", "Onshoot", "Onshoot");
        // NextLevel goes back to scene 1 and opens the level list, with the cleared level's lock
        // gone.
        Do("NextLevel");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Game.LevelSelection.activeSelf);
        Assert.False(Game.LevelCleared.activeSelf);
        Assert.False(Game.LockLevel1.activeSelf);
    }

    [Fact]
    public void Score_TwentyAKill_AndTheTotalIsKeptAcrossRuns()
    {
        // Two kills at 20 each take the saved total of 100 to 140, and a restart shows 140.
        Start("TotalScore=100");
        Level(1);
        Do("aim Guard", "Onshoot", "Onshoot");
        Assert.Equal(20, Score_Count.Instance.score);
        Assert.Equal("20", Score_Count.Instance.Score.text);
        Do("aim Guard", "Onshoot", "Onshoot");
        Assert.Equal(140, Score_Count.Instance.TotalScore);
        Start();
        Assert.Equal(140, Score_Count.Instance.TotalScore);
        Assert.Equal("140", Score_Count.Instance.totalscore.text);
    }

    [Fact]
    public void SoundButton_TogglesSoundItsSpriteAndTheSavedSetting()
    {
        Start();
        // Each press flips the sound, swaps the button's sprite and saves sound as 1 or 0.
        Do("SoundButton");
        Assert.False(AudioListener.pause);
        Assert.Same(Game.Soundon, Game.soundbutton.GetComponent<UnityEngine.UI.Image>().sprite);
        Assert.Contains("sound=1", File.ReadAllLines(prefs));
        Do("SoundButton");
        Assert.True(AudioListener.pause);
        Assert.Same(Game.Sound0ff, Game.soundbutton.GetComponent<UnityEngine.UI.Image>().sprite);
        Assert.Contains("sound=0", File.ReadAllLines(prefs));
    }

    [Fact]
    public void SensitivitySlider_IsSavedAsZeroToTwo()
    {
        Start();
        // The slider's 0.75 is saved doubled, as 1.5.
        Do("slider 0.75", "Exit");
        Assert.Contains("Sensitivity=1.5", File.ReadAllLines(prefs));
    }

    [Fact]
    public void Ads_InterstitialsAtLevelStartPauseAndGameOver()
    {
        Start();
        // Interstitials are shown at level start, on pause and at game over (61 seconds is past
        // level 4's limit), and no video ad is ever shown.
        Level(4);
        Assert.Equal(1, Count("Ads: interstitial"));
        Do("Pause");
        Assert.Equal(2, Count("Ads: interstitial"));
        Do("Resume", "wait 61");
        Assert.Equal(3, Count("Ads: interstitial"));
        Assert.Equal(0, Count("Ad network: video ad"));
    }

    [Fact]
    public void GetTimeString_PadsMinutesAndSecondsToTwoDigits()
    {
        Start();
        // The manager is made by hand just to call GetTimeString. For example, 75 seconds gives
        // 01:15, and 6000 gives 100:00 because minutes are not capped at two digits.
        var levels = new GameObject("LevelManager").AddComponent<LevelManager>();
        Assert.Equal("00:05", levels.GetTimeString(5));
        Assert.Equal("01:15", levels.GetTimeString(75));
        Assert.Equal("10:05", levels.GetTimeString(605));
        Assert.Equal("11:11", levels.GetTimeString(671));
        Assert.Equal("100:00", levels.GetTimeString(6000));
    }
}
