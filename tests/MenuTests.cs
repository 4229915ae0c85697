/*
 * Checks how the menu handles saved prefs and the new day at start-up, how the ad mode decides the
 * gold ad button, the Back key, and the menu's buttons and sound switches. Each test starts a
 * fresh run with Play.Start, passing a file built by Play.Prefs and an ad mode, then reads the
 * file on disk, PlayerPrefs, MyData's static fields or objects found by name. A second Play.Start
 * on the same file acts as the game's next launch.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The saved data, the new day, the ad mode, the gold ad, Back and the main menu (SDKManager,
/// MenuScript, AdButtonManager, RetrunMainPanel, SceneUIControl).
/// </summary>
public class MenuTests
{
    [Fact]
    public void FirstRunSeedsTheDefaultsAndALaterRunLoadsThem()
    {
        // An empty file makes a first run, which writes exactly the Play.FirstRun lines, in that
        // order.
        var prefs = Play.Prefs();
        Play.Start(prefs);
        Assert.Equal(Play.FirstRun, File.ReadAllLines(prefs));

        // The file is edited on disk between runs; the next launch loads 700 gold and the changed
        // weapoStr from it rather than seeding again.
        File.WriteAllText(prefs, File.ReadAllText(prefs).Replace("playergoldCount=0", "playergoldCount=700").Replace("weapoStr=012345", "weapoStr=002345"));
        Play.Start(prefs, 0, "show");
        Assert.Equal("002345", MyData.weapoStr);
        Assert.Equal("700", Play.Text("GoldCountLabel"));
    }

    [Fact]
    public void OnlyTheGoldKeyDecidesAFirstRun()
    {
        var prefs = Play.Prefs();
        // The file has weapoStr and selectWeaponIndex but no playergoldCount, so the run counts as
        // a first and both keys go back to their defaults.
        File.WriteAllLines(prefs, new[] { "weapoStr=002345", "selectWeaponIndex=1" });
        Play.Start(prefs);
        Assert.Equal("012345", MyData.weapoStr);
        Assert.Equal(0, PlayerPrefs.GetInt("selectWeaponIndex"));
    }

    [Theory]
    [InlineData(1, 2, 3)] // yesterday claimed: the streak moves on
    [InlineData(2, 2, 0)] // a missed day starts again
    [InlineData(1, 6, 0)] // a full week starts again
    [InlineData(0, 2, 2)] // the same day keeps it
    public void ANewDayMovesTheStreakAndGivesTheAdGoldBack(int daysAgo, int day, int expected)
    {
        // Each case saves a streak day, a claimed flag, five used ad grants and a last day daysAgo
        // days back. On any new day the claimed flag and the grant count go to zero, on the same
        // day both are kept, and dayStr becomes today either way.
        var prefs = Play.Prefs("playergoldCount=0", "signinDay=" + day, "isSigninDay=1", "AddGold500Count=5", "dayStr=" + Play.Day(daysAgo));
        Play.Start(prefs);
        Assert.Equal(expected, PlayerPrefs.GetInt("signinDay"));
        Assert.Equal(daysAgo == 0 ? 1 : 0, PlayerPrefs.GetInt("isSigninDay"));
        Assert.Equal(daysAgo == 0 ? 5 : 0, PlayerPrefs.GetInt("AddGold500Count"));
        Assert.Equal(Play.Today, PlayerPrefs.GetString("dayStr"));
    }

    [Theory]
    [InlineData(2, 0, true)]
    [InlineData(1, 0, false)]
    [InlineData(3, 5, false)] // today's five grants are used up
    public void TheAdModeDecidesTheMenusAdButton(int ad, int grants, bool shown)
    {
        // The mode passed to the boot is kept in MyData.adNum. Mode 2 with no grants used shows
        // the button, mode 1 hides it, and mode 3 hides it once five are used.
        Play.Start(Play.Prefs("playergoldCount=0", "AddGold500Count=" + grants), ad, "show");
        Assert.Equal(ad, MyData.adNum);
        Assert.Equal(shown, Play.Find("Canvas/AdButton") != null);
    }

    [Fact]
    public void TheAdButtonAnswersWithTheRewardedVideo()
    {
        var prefs = Play.Prefs("playergoldCount=100");
        // The tap plays the rewarded video and adds 500: 100 becomes 600 on the label and in the
        // file, and one grant is counted.
        var output = Play.Start(prefs, 2, "show", "tap AdButton", "show");
        Assert.Contains("rewarded video", output);
        Assert.Equal("600", Play.Text("GoldCountLabel"));
        Assert.Contains("playergoldCount=600", File.ReadAllText(prefs));
        Assert.Contains("AddGold500Count=1", File.ReadAllText(prefs));
    }

    [Fact]
    public void TheFifthGrantHidesTheButtonAndNoSixthIsGiven()
    {
        // At four grants the tap makes the fifth and removes the button; calling AddMoney500
        // directly afterwards leaves the saved gold at 500 and the count at 5.
        Play.Start(Play.Prefs("playergoldCount=0", "AddGold500Count=4"), 2, "show", "tap AdButton");
        Assert.Null(Play.Find("Canvas/AdButton"));
        Assert.Equal(500, MyData.playergoldCount);
        SDKManager._instance.AddMoney500("");
        Assert.Equal(500, PlayerPrefs.GetInt("playergoldCount"));
        Assert.Equal(5, PlayerPrefs.GetInt("AddGold500Count"));
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(1, true)]
    public void BackInTheMenuQuits(int ad, bool interstitial)
    {
        // Back on the menu quits the host; ad mode 1 shows an interstitial first, mode 0 does not.
        var output = Play.Start(Play.Prefs(), ad, "show", "back");
        Assert.True(Example.Host.Quit);
        Assert.Equal(interstitial, output.Contains("interstitial"));
    }

    [Fact]
    public void BackElsewhereOpensAndClosesTheReturnPanel()
    {
        // In the shop, Back opens ReturnNewMenu_Frame under Canvas and a second Back closes it.
        // Opening it again and tapping CloseButton destroys the first panel object, so the saved
        // reference compares equal to null, and one more Back makes a new panel.
        Play.Start(Play.Prefs(), 0, "tap ShopButton", "back");
        var panel = Play.Find("Canvas/ReturnNewMenu_Frame");
        Assert.NotNull(panel);
        Play.Run("back");
        Assert.Null(Play.Find("ReturnNewMenu_Frame"));
        Play.Run("back", "tap CloseButton", "back");
        Assert.True(panel == null);
        Assert.NotNull(Play.Find("ReturnNewMenu_Frame"));
        Play.Run("tap OkButton");
        Assert.Equal("Newmenu", Application.loadedLevelName);
    }

    [Fact]
    public void TheMenuOpensTheLevelSelectTheShopAndTheSignin()
    {
        var prefs = Play.Prefs();
        // Each tap comes from a fresh start on the same file: start loads SelectLevel and sets
        // MenuScript.gamestart, while shop and signin each open their own panel and not the other.
        Play.Start(prefs, 0, "tap StartButton");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        Assert.True(MenuScript.gamestart);
        Play.Start(prefs, 0, "tap ShopButton");
        Assert.NotNull(Play.Find("Shop_Panel"));
        Assert.Null(Play.Find("SigninPanel"));
        Play.Start(prefs, 0, "tap SigninButton");
        Assert.NotNull(Play.Find("SigninPanel"));
        Assert.Null(Play.Find("Shop_Panel"));
    }

    [Fact]
    public void TheSoundSwitchesAreSavedAndTheMusicFollows()
    {
        var prefs = Play.Prefs();
        // Each tap flips a switch and writes it to the file at once: Music goes to 2 and FX to 1,
        // and the SceneUIControl music stops. The next launch flips them back to 1 and 0, and the
        // music plays again.
        Play.Start(prefs, 0, "tap MusicButton", "tap FXButton", "tap SigninButton");
        Assert.Contains("Music=2", File.ReadAllText(prefs));
        Assert.Contains("FX=1", File.ReadAllText(prefs));
        Assert.False(Play.Get<AudioSource>("SceneUIControl").isPlaying);
        Play.Start(prefs, 0, "tap MusicButton", "tap FXButton", "tap ShopButton");
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal(0, PlayerPrefs.GetInt("FX"));
        Assert.True(Play.Get<AudioSource>("SceneUIControl").isPlaying);
    }
}
