/*
 * Drives the level select and the levels as a player would, with taps, presses, shots and waits,
 * then checks the scene name, saved prefs, the scripts' static fields and objects found by name.
 * Each test begins with Play.Start, which restores every static field and boots the host with a
 * prefs file and an ad mode, and then goes on in the same run with Play.Run. Level builds the
 * commands that reach level n from the menu, and Progress gives a saved game with a chosen
 * LastLevel, so a test can start at a level a first run would find locked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The level select and the levels: pause, the win and loss screens, progress, the loadout and the
/// dragons (SelectLevelScript, GUI_Controller, DragonCounter, PlayerHealth, admobdemo,
/// GroundDragonIdle1, PredatorEnemy1, PredatorEnemy1Attack, flyingdragon1level, FPSInputController,
/// BulletHit, Hit_Body, Hit_Head).
/// </summary>
public class LevelTests
{
    // Level n from the menu through the level select, with the start hint still up.
    static string Level(int n, string prefs, int ad = 0) =>
        Play.Start(prefs, ad, new[] { "tap StartButton" }.Concat(Enumerable.Repeat("press next", n - 1)).Append("press start").ToArray());

    /// <summary>
    /// The file holds a first run's keys with LastLevel added, so Progress(9) is a saved game with
    /// zero gold and nine as its recorded progress.
    /// </summary>
    static string Progress(int lastLevel) => Play.Prefs("LastLevel=" + lastLevel);

    /// <summary>
    /// Pause and resume are checked through this flag on a component, since the objects themselves
    /// stay in the scene.
    /// </summary>
    static bool Enabled<T>(string name) where T : Behaviour => Play.Get<T>(name).enabled;

    [Fact]
    public void TheArrowsMoveBetweenLevelsAndTheirPreviews()
    {
        // Play.Prefs() with no lines is an empty file, so this is a first run and only level 1 is
        // open.
        var output = Play.Start(Play.Prefs(), 0, "tap StartButton", "show");
        Assert.Contains("gui texture 1", output);
        Assert.Contains("gui button start", output);
        Assert.NotNull(Play.Find("Predator(Clone)"));
        output = Play.Run("press next", "show");
        Assert.Contains("gui texture 2", output);
        // With no LastLevel saved, level 2 shows the locked button instead of start, and its
        // preview replaces level 1's.
        Assert.Contains("gui button locked", output);
        Assert.Null(Play.Find("Predator(Clone)"));
        Assert.NotNull(Play.Find("BlackDragon(Clone)"));
        Assert.Equal(Play.Find("CameraPoint5").transform.position, Play.Find("Main Camera").transform.position);
        // Pressing locked leaves the scene on SelectLevel; back steps to level 1 and removes level
        // 2's preview.
        output = Play.Run("press locked", "press back", "show");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        Assert.Contains("gui texture 1", output);
        Assert.Null(Play.Find("BlackDragon(Clone)"));
        Play.Run("press menu");
        Assert.Equal("Newmenu", Application.loadedLevelName);
    }

    [Fact]
    public void TheChaosPreviewWalksItsWaypoints()
    {
        // Starting at entry 1, eight next presses reach entry 9, whose preview is the ChaosDragon;
        // ten seconds of game time bring it within ten units of ChaosPoint3.
        Play.Start(Progress(11), 0, new[] { "tap StartButton" }.Concat(Enumerable.Repeat("press next", 8)).Append("wait 10").ToArray());
        var chaos = Play.Find("ChaosDragon(Clone)").transform.position;
        Assert.True((chaos - Play.Find("ChaosPoint3").transform.position).magnitude < 10);
        Assert.True(Play.Get<Animation>("ChaosDragon(Clone)").IsPlaying("walk"));
    }

    [Fact]
    public void AReachedLevelStartsFromTheSelect()
    {
        // A saved 9 opens level 7, and playing the lower level leaves the 9 in place; from an
        // empty file level 3 is not reached, so start keeps the select up.
        Level(7, Progress(9));
        Assert.Equal("Level7", Application.loadedLevelName);
        Assert.Equal(9, PlayerPrefs.GetInt("LastLevel"));
        Level(3, Play.Prefs());
        Assert.Equal("SelectLevel", Application.loadedLevelName);
    }

    [Fact]
    public void ALevelSavesItsBuildIndexAsProgressOnlyUpwards()
    {
        // From a first run, level 1 saves 2, its build index; from a saved 9 it writes nothing,
        // since progress only rises.
        Level(1, Play.Prefs());
        Assert.Equal(2, PlayerPrefs.GetInt("LastLevel"));
        Level(1, Progress(9));
        Assert.Equal(9, PlayerPrefs.GetInt("LastLevel"));
    }

    [Fact]
    public void PauseStopsTheDragonsAndTheTriggerAndResumeRestartsThem()
    {
        Level(7, Progress(9));
        // The shot is aimed after pausing, so it prints "no shot", and both the dragons' idle
        // script and the player's input controller are off.
        var output = Play.Run("press start", "tap torrenix", "shoot DragonBug1/body");
        Assert.Contains("no shot", output);
        Assert.False(Enabled<GroundDragonIdle1>("DragonBug5"));
        Assert.False(Enabled<FPSInputController>("Player"));
        // Resume turns both back on, keeps the pause button and does not end the game.
        Play.Run("tap ResumeButton");
        Assert.True(Enabled<GroundDragonIdle1>("DragonBug5"));
        Assert.True(Enabled<FPSInputController>("Player"));
        Assert.NotNull(Play.Find("torrenix"));
        Assert.False(GUI_Controller.gameover);
        // Pressing pausetext leaves time stopped at scale 0; a pause then resume sets it back to
        // 1.
        Play.Run("press pausetext");
        Assert.Equal(0, Time.timeScale);
        Play.Run("tap torrenix", "tap ResumeButton");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheDragonsWaitForTheStartHint()
    {
        // Until start is pressed the hint stays up, and a shot plus two seconds leave DragonBug1
        // at its placed position of (-30, 0, 40); it moves only once the hint is gone.
        Level(7, Progress(9));
        Assert.Contains("gui button start", Play.Run("show"));
        Play.Run("shoot Terrain", "wait 2");
        Assert.Equal(new Vector3(-30, 0, 40), Play.Find("DragonBug1").transform.position);
        Play.Run("press start", "wait 2");
        Assert.NotEqual(new Vector3(-30, 0, 40), Play.Find("DragonBug1").transform.position);
    }

    [Fact]
    public void KillingEveryDragonWinsTwentyGoldOnceAndNextGoesOn()
    {
        Level(7, Progress(9));
        Play.Run("press start");
        // Level 7 holds DragonBug1 to DragonBug5, and one body shot each kills all five.
        for (int i = 1; i <= 5; i++) Play.Run("shoot DragonBug" + i + "/body");
        // A second later the win screen offers next, the counter reads 5 and 20 gold is saved from
        // zero; after Level8 loads the gold is still 20, so the reward is paid once.
        var output = Play.Run("wait 1", "show");
        Assert.Contains("gui button next", output);
        Assert.Equal(5, DragonCounter.killeddragon);
        Assert.True(Play.Get<Animation>("DragonBug3").IsPlaying("Death"));
        Assert.Equal(20, PlayerPrefs.GetInt("playergoldCount"));
        Play.Run("press next");
        Assert.Equal("Level8", Application.loadedLevelName);
        Assert.Equal(20, PlayerPrefs.GetInt("playergoldCount"));
    }

    [Fact]
    public void TheBugsWakeWalkUpAndBiteUntilTheLevelIsLost()
    {
        // Ad mode 2 is what puts the AdButton on the loss screen. After start and a terrain shot,
        // fourteen seconds bring DragonBug3 into its bite with health below 100, and eight more
        // lose the level; home goes back to Newmenu and clears MenuScript.gamestart.
        Level(7, Progress(9), 2);
        Play.Run("press start", "shoot Terrain", "wait 14");
        Assert.True(Play.Get<Animation>("DragonBug3").IsPlaying("Attack1"));
        Assert.True(PlayerHealth.playerhealth < 100);
        var output = Play.Run("wait 8", "show");
        Assert.True(GUI_Controller.missionfailed);
        Assert.Contains("gui button retry", output);
        Assert.Contains("gui button AdButton", output);
        Play.Run("press home");
        Assert.Equal("Newmenu", Application.loadedLevelName);
        Assert.False(MenuScript.gamestart);
    }

    [Fact]
    public void RetryLoadsTheLevelAfresh()
    {
        Level(7, Progress(9));
        // Retry reloads Level7 from the paused state; right after, gameover is true and
        // DragonBug1's idle script is enabled again.
        Play.Run("press start", "tap torrenix", "tap RetryButton");
        Assert.Equal("Level7", Application.loadedLevelName);
        Assert.True(GUI_Controller.gameover);
        Assert.True(Enabled<GroundDragonIdle1>("DragonBug1"));
    }

    [Theory]
    [InlineData(0, 0, "M24", "a0")]
    [InlineData(3, 2, "Weapons/M762", "a2")]
    public void TheLoadoutInUseAppearsInTheLevel(int weapon, int skin, string shown, string texture)
    {
        // Weapon 0 shows M24 with its Hand; other weapons show under Weapons with NewHand. The
        // hand's texture follows the skin index: a0 for skin 0, a2 for skin 2.
        Level(1, Play.Prefs("selectWeaponIndex=" + weapon, "selectSkinIndex=" + skin));
        Assert.NotNull(Play.Find(shown));
        Assert.Equal(weapon == 0, Play.Find("M24") != null);
        Assert.Equal(texture, GameObject.Find(weapon == 0 ? "M24/Hand" : "Weapons/NewHand").GetComponent<SkinnedMeshRenderer>().material.mainTexture.name);
    }

    [Fact]
    public void APredatorPatrolsRearsWhenHitDiesAndIsCounted()
    {
        // After four seconds predator2 is walking and has moved more than three units past x =
        // -7.5.
        Level(3, Progress(4));
        Play.Run("press start", "wait 4");
        var predator = Play.Find("predator2");
        Assert.True(predator.GetComponent<Animation>().IsPlaying("walk"));
        Assert.True(predator.transform.position.x > -7.5f + 3);
        // A body shot leaves PredatorEnemy1.health at 50 and sets Hit_Body.bodytext; the head shot
        // then takes it from 50 to -50, a drop of 100, and starts the death animation.
        Play.Run("shoot predator2/body", "wait 0.1");
        Assert.Equal(50, PredatorEnemy1.health);
        Assert.True(predator.GetComponent<Animation>().IsPlaying("offense"));
        Assert.True(Hit_Body.bodytext);
        Play.Run("shoot predator2/head", "wait 0.5");
        Assert.Equal(-50, PredatorEnemy1.health);
        Assert.True(Hit_Head.headtext);
        Assert.True(predator.GetComponent<Animation>().IsPlaying("death"));
        // The kill is counted a second after the death starts, not at once.
        Assert.Equal(0, DragonCounter.killeddragon);
        Play.Run("wait 1");
        Assert.Equal(1, DragonCounter.killeddragon);
    }

    [Fact]
    public void TheBlackDragonFliesBurnsThePlayerAndDiesToAShotThatWinsLevel1()
    {
        // After five seconds level 1's blackDragon flies above y = 5, and after 23 more its fire
        // has taken exactly one point of health, leaving 99.
        Level(1, Play.Prefs());
        Play.Run("press start", "wait 5");
        var dragon = Play.Find("blackDragon 1");
        Assert.True(dragon.GetComponent<Animation>().IsPlaying("fly"));
        Assert.True(dragon.transform.position.y > 5);
        Play.Run("wait 23");
        Assert.Equal(99, PlayerHealth.playerhealth);
        // A body shot kills it; the count rises 1.5 seconds after the first wait, and that one
        // kill is enough to win level 1.
        Play.Run("shoot blackDragon 1/body", "wait 1");
        Assert.True(dragon.GetComponent<Animation>().IsPlaying("death"));
        Assert.Equal(0, DragonCounter.killeddragon);
        Play.Run("wait 1.5");
        Assert.Equal(1, DragonCounter.killeddragon);
        Assert.True(GUI_Controller.missionsuccess);
    }

    [Fact]
    public void TheAttackingPredatorChasesAndBreathesFireOnceABulletLands()
    {
        // BulletHit.hitbullet stays false until a shot lands; after the terrain shot and five
        // seconds, predator1 is within 21 units of the player, its Spitfire particles play and
        // health has dropped.
        Level(3, Progress(4));
        Play.Run("press start", "wait 1");
        Assert.False(BulletHit.hitbullet);
        Play.Run("shoot Terrain", "wait 5");
        Assert.True(BulletHit.hitbullet);
        Assert.True((Play.Find("predator1").transform.position - Play.Find("Player").transform.position).magnitude <= 21);
        Assert.True(Play.Get<ParticleSystem>("predator1/Spitfire").isPlaying);
        Assert.True(PlayerHealth.playerhealth < 100);
    }
}
