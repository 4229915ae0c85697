/*
 * Checks the daily sign-in panel and the shop in NewUIPanel, reached through the menu's
 * SigninButton and ShopButton. The tests read the message label, the gold labels, which day and
 * item images exist, whether buttons can be tapped, strip positions and the saved prefs. A second
 * Play.Start on the same file acts as the next launch, showing what was kept. Shop starts a fresh
 * run, opens the shop and then runs the given commands inside it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The daily sign-in and the shop in scene NewUIPanel (Singin, Shop, GunRotate).
/// </summary>
public class ScreensTests
{
    [Fact]
    public void TheClaimAddsTheDaysGoldOnceAndShowsOnTheNextVisit()
    {
        // Streak day 2 was claimed yesterday, so today the streak is 3: Day4 is marked current and
        // Day3 paid.
        var prefs = Play.Prefs("playergoldCount=50", "signinDay=2", "isSigninDay=1", "dayStr=" + Play.Day(1));
        Play.Start(prefs, 0, "tap SigninButton", "show");
        Assert.NotNull(Play.Find("Day4/CurrentDay_Img"));
        Assert.Null(Play.Find("Day4/PaymentInKind_Img"));
        Assert.NotNull(Play.Find("Day3/PaymentInKind_Img"));
        // The first tap claims and the second is refused because the button can no longer be
        // tapped; gold goes from 50 to 450, so this day pays 400.
        var output = Play.Run("tap SigninButton", "tap SigninButton");
        Assert.Contains("SigninButton can't be tapped", output);
        Assert.Equal("签到成功", Play.Text("MsgShow_Frame/MsgLabel"));
        Assert.Equal("450", Play.Text("GoldLabel"));
        Assert.Contains("isSigninDay=1", File.ReadAllText(prefs));

        // A later launch on the same day shows Day4 paid, the button disabled and the gold still
        // 450.
        Play.Start(prefs, 0, "tap SigninButton", "show");
        Assert.NotNull(Play.Find("Day4/PaymentInKind_Img"));
        Assert.False(Play.Get<Button>("SigninPanel/SigninButton").interactable);
        Assert.Equal(450, PlayerPrefs.GetInt("playergoldCount"));
    }

    [Fact]
    public void TheDoubleClaimPaysTwiceThroughTheRewardedVideo()
    {
        var prefs = Play.Prefs("playergoldCount=0");
        // In ad mode 2 the double claim plays the rewarded video, pays 200 from zero, removes its
        // own button and disables the normal claim.
        Play.Start(prefs, 2, "tap SigninButton", "tap DoubleSigninButton", "show");
        Assert.Equal("双倍签到成功", Play.Text("MsgShow_Frame/MsgLabel"));
        Assert.Equal(200, PlayerPrefs.GetInt("playergoldCount"));
        Assert.Null(Play.Find("DoubleSigninButton"));
        Assert.False(Play.Get<Button>("SigninPanel/SigninButton").interactable);
    }

    [Fact]
    public void WithoutRewardedAdsThereIsNoDoubleClaim()
    {
        // Ad mode 1 has no rewarded video, so the double button is absent and the normal claim
        // stays open.
        Play.Start(Play.Prefs("playergoldCount=0"), 1, "tap SigninButton", "show");
        Assert.Null(Play.Find("DoubleSigninButton"));
        Assert.True(Play.Get<Button>("SigninPanel/SigninButton").interactable);
    }

    static string Shop(string prefs, params string[] commands) =>
        Play.Start(prefs, 0, new[] { "tap ShopButton" }.Concat(commands).ToArray());

    [Fact]
    public void AWeaponIsBoughtPutInUseAndKept()
    {
        var prefs = Play.Prefs("playergoldCount=1500");
        // The right arrow, with half a second for the strip to slide, moves to the second weapon,
        // M16 at 1000, and the page dot moves from Point0 to Point1 with the first turned off.
        Shop(prefs, "tap RightButton", "wait 0.5");
        Assert.Equal("M16", Play.Text("ItemName"));
        Assert.Equal("1000", Play.Text("Price"));
        Assert.True(Play.Get<Toggle>("Points/Point1").isOn);
        Assert.False(Play.Get<Toggle>("Points/Point0").isOn);
        // Buying with 1500 leaves 500; UsingButton then puts the weapon in use, and
        // UsingUnderwayButton takes its place.
        Play.Run("tap BuyButton", "show");
        Assert.Equal("解锁成功", Play.Text("MsgShow_Frame/MsgLabel"));
        Assert.Equal("500", Play.Text("GoldCountText"));
        Play.Run("tap UsingButton");
        Assert.NotNull(Play.Find("Shop_Panel/UsingUnderwayButton"));

        // After the next launch, weapoStr's second character has gone from 1 to 0,
        // selectWeaponIndex is 1 and the gold is 500.
        Shop(prefs, "tap RightButton", "wait 0.5");
        Assert.NotNull(Play.Find("Shop_Panel/UsingUnderwayButton"));
        Assert.Equal(("002345", 1, 500), (MyData.weapoStr, MyData.selectWeaponIndex, MyData.playergoldCount));
    }

    [Fact]
    public void ABuyShortOfGoldIsRefusedOnce()
    {
        var prefs = Play.Prefs("playergoldCount=999");
        // 999 gold is one short of the 1000 price: both taps are refused, yet only one
        // MsgShow_Frame is under Canvas, and the gold and weapoStr are unchanged.
        Shop(prefs, "tap RightButton", "wait 0.5", "tap BuyButton", "tap BuyButton");
        Assert.Equal("金钱不足！", Play.Text("MsgShow_Frame/MsgLabel"));
        var canvas = Play.Find("Canvas").transform;
        Assert.Equal(1, Enumerable.Range(0, canvas.childCount).Count(i => canvas.GetChild(i).name == "MsgShow_Frame"));
        Assert.Equal("999", Play.Text("GoldCountText"));
        Assert.Equal("012345", PlayerPrefs.GetString("weapoStr"));
    }

    [Fact]
    public void TheArrowsStopAtTheEndsOfTheStrip()
    {
        // Going to skins and back puts the weapon page on its first item, so there is no left
        // arrow. Five steps right reach WA2000, the sixth item, at the end: the right arrow goes,
        // the left arrow shows and GunStrip stands at x = -5.
        Shop(Play.Prefs("playergoldCount=0"), "tap SkinButton", "tap RightButton", "wait 0.5", "tap WeaponButton", "show");
        Assert.Null(Play.Find("Shop_Panel/LeftButton"));
        for (int i = 0; i < 5; i++) Play.Run("tap RightButton", "wait 0.5");
        Assert.Equal("WA2000", Play.Text("ItemName"));
        Assert.Null(Play.Find("Shop_Panel/RightButton"));
        Assert.NotNull(Play.Find("Shop_Panel/LeftButton"));
        Assert.Equal(new Vector3(-5, 0, 0), Play.Find("GunStrip").transform.position);
        Play.Run("tap SkinButton", "show");
        Assert.NotNull(Play.Find("Shop_Panel/RightButton"));
    }

    [Fact]
    public void ASkinIsBrowsedBoughtAndPutInUse()
    {
        var prefs = Play.Prefs("playergoldCount=600");
        Shop(prefs, "tap SkinButton", "show");
        // The skin page opens on the first skin and hides GunStrip. One step right, a buy and a
        // use move SkinStrip to local x -1320, take 600 gold to 100, set SkinStr's second
        // character to 0 and selectSkinIndex to 1, and leave weapoStr alone.
        Assert.Equal("标准臂", Play.Text("ItemName"));
        Assert.Null(Play.Find("GunStrip"));
        Play.Run("tap RightButton", "wait 0.5", "tap BuyButton", "tap UsingButton");
        Assert.Equal("毒蝎臂", Play.Text("ItemName"));
        Assert.Equal(-1320, Play.Find("SkinStrip").transform.localPosition.x);
        Assert.Equal(("002345", 1, 100), (PlayerPrefs.GetString("SkinStr"), PlayerPrefs.GetInt("selectSkinIndex"), PlayerPrefs.GetInt("playergoldCount")));
        Assert.Equal("012345", PlayerPrefs.GetString("weapoStr"));
    }

    [Fact]
    public void TheShopsGunsTurnOnTheirStands()
    {
        // After one second in the shop, M24 on GunStrip has turned to about sixty degrees around
        // y, checked between 55 and 65.
        Shop(Play.Prefs(), "wait 1");
        var turned = Play.Find("GunStrip/M24").transform.rotation.eulerAngles.y;
        Assert.InRange(turned, 55, 65);
    }
}
