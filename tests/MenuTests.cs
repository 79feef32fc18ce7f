/*
 * Drives the menu screens through Host: the StageManager level grid, the LevelList list, the shop,
 * purchases, ads, and the values Func saves. Tests seed PlayerPrefs or fields on F before opening
 * a scene, because each screen reads them when it is built. Each test then checks what the scene
 * shows and what clicks, drags and keys change. Ad and billing calls are checked through the text
 * they write to the captured Output, so Count and Contains on that text tell whether a banner,
 * interstitial, refusal or hidden banner was reported.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Host
{
    static bool Active(string name) => Find(name).activeInHierarchy;
    static string Label(string name) => Get<UILabel>(name).text;
    static string Spr(string name) => Get<UISprite>(name).spriteName;
    static float ViewX => Find("ScrollView").transform.localPosition.x;
    /// <summary>
    /// ScrollView x for page n: pages are 1196 wide and page 0 sits at 292, so page 2 is 292 - 2392
    /// = -2100.
    /// </summary>
    static float Page(int n) => 292 - 1196 * n;
    /// <summary>
    /// Counts literal occurrences, escaped so ad message text is not read as a pattern.
    /// </summary>
    int Count(string s) => Regex.Matches(Output.ToString(), Regex.Escape(s)).Count;

    [Fact]
    public void LevelSelectShowsSixtyLevelsWithUnlocksStarsThumbnailsAndTotals()
    {
        // Saved values are seeded before the scene loads: level 3 unlocked, two and three stars,
        // and a screenshot for level 1.
        PlayerPrefs.SetInt("Level3", 1);
        PlayerPrefs.SetInt("Level3Star", 2);
        PlayerPrefs.SetInt("Level1Star", 3);
        F.Coin = 120;
        var shot = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        F._tex[1] = shot;
        Do("scene StageManager");

        // Sixty buttons in ten grid pages of six, so the sixth child of Level9 is Level 60.
        Assert.Equal(60, GameObject.FindGameObjectsWithTag("LevelButton").Length);
        for (int p = 0; p < 10; p++) Assert.Equal(6, Find("Grid/Level" + p).transform.childCount);
        Assert.Equal("Level 60", Find("Grid/Level9").transform.GetChild(5).name);
        // Levels 1 and 2 open with no saved flag and level 3 by the seed; 4 and 60 keep their
        // collider off and their lock shown.
        foreach (var n in new[] { 1, 2, 3 })
        {
            Assert.True(Get<BoxCollider>("Level " + n).enabled);
            Assert.False(Active($"Level {n}/Lock"));
        }
        foreach (var n in new[] { 4, 60 })
        {
            Assert.False(Get<BoxCollider>("Level " + n).enabled);
            Assert.True(Active($"Level {n}/Lock"));
        }
        Assert.True(Active("Level 1/Star3"));
        Assert.True(Active("Level 3/Star2"));
        Assert.False(Active("Level 3/Star3"));
        Assert.False(Active("Level 2/Star1"));
        // A held screenshot is used over the resource thumbnail; other levels take F._ResourceTex
        // at their own number.
        Assert.Same(shot, Get<UI2DSprite>("Level 1/Thumb").sprite2D);
        Assert.Same(F._ResourceTex[3], Get<UI2DSprite>("Level 3/Thumb").sprite2D);
        Assert.Same(F._ResourceTex[4], Get<UI2DSprite>("Level 4/Thumb").sprite2D);
        // 3 + 2 saved stars make 5.
        Assert.Equal("5", Label("lblSumStar"));
        Assert.Equal("120", Label("lblCoin"));
        Assert.Equal("Select", Label("lblSelect"));
        Assert.Equal("Level", Label("lblLevel"));
    }

    [Fact]
    public void AnUnlockedLevelOpensGamePlayAfterTheFadeAndALockedOneIsRefused()
    {
        // Level 3 has no unlock here, so the click leaves LevelSelect at 0; level 2 loads only
        // after the 0.3 s fade and replaces the level screen.
        Do("scene StageManager", "click \"Level 3\" LoadLevel");
        Assert.Equal(0, F.LevelSelect);
        Do("click \"Level 2\" LoadLevel");
        Assert.Equal(2, F.LevelSelect);
        Assert.Contains("GamePlay Level 2", Output.ToString());
        Assert.Null(Find("GamePlayManager"));
        Do("wait 0.3");
        Assert.NotNull(Find("GamePlayManager"));
        Assert.Null(Find("LevelMNGNgui"));
    }

    [Fact]
    public void PagesOpenOnTheChosenLevelMoveByButtonsAndDragsAndStopAtTheEnds()
    {
        // Level 14 with six per page opens page (14 - 1) / 6 = 2.
        F.LevelSelect = 14;
        Do("scene StageManager", "wait 0.1");
        Assert.Equal(2, F.NumStage);
        Assert.Equal(Page(2), ViewX);
        Do("click btnNext _nextGird");
        Assert.Equal(Page(3), ViewX);
        Do("click btnPrev _preGird", "click btnPrev _preGird");
        Assert.Equal(Page(1), ViewX);
        // A 300 drag left turns one page forward, 400 right one back, and 100 is too short to
        // turn.
        Do("drag 800 300 500 300");
        Assert.Equal(Page(2), ViewX);
        Do("drag 500 300 900 300");
        Assert.Equal(Page(1), ViewX);
        Do("drag 500 300 600 300");
        Assert.Equal(Page(1), ViewX);
        // The second Prev from page 1 stays at page 0, and Next from page 9 stays at page 9.
        Do("click btnPrev _preGird", "click btnPrev _preGird");
        Assert.Equal(Page(0), ViewX);

        F.LevelSelect = 60;
        Do("scene StageManager", "wait 0.1", "click btnNext _nextGird");
        Assert.Equal(Page(9), ViewX);
    }

    [Fact]
    public void SecondLevelListLocksAndUnlockAllReachesTheLastLevel()
    {
        Do("scene StageManager", "scene LevelList");
        Transform p1 = Find("Page1").transform, p2 = Find("Page2").transform;
        // Two pages of 20 make 40 levels; the second button is open, the third locked, and the
        // last, labelled 40, locked.
        Assert.Equal(20, p1.childCount);
        Assert.Equal(20, p2.childCount);
        Assert.True(p1.GetChild(1).GetComponent<Button>().interactable);
        Assert.False(p1.GetChild(2).GetComponent<Button>().interactable);
        Assert.Equal("40", p2.GetChild(19).GetComponent<Text>().text);
        Assert.False(p2.GetChild(19).GetComponent<Button>().interactable);
        // A long drag left settles the panel one page over at -1280; a short drag back leaves it
        // there.
        Do("drag 1100 300 200 300", "wait 1");
        Assert.Equal(-1280f, Find("Panel").transform.localPosition.x, 0.1f);
        Do("drag 300 300 400 300", "wait 1");
        Assert.Equal(-1280f, Find("Panel").transform.localPosition.x, 0.1f);

        // _unLock saves Level40 as 1, and after a reload the last button opens level 40.
        Do("click unlock _unLock", "scene LevelList");
        Assert.Equal(1, PlayerPrefs.GetInt("Level40"));
        var last = Find("Page2").transform.GetChild(19);
        Assert.True(last.GetComponent<Button>().interactable);
        last.GetComponent<Button>().onClick.Invoke();
        Do("wait 0.1");
        Assert.Equal(40, F.LevelSelect);
        Assert.NotNull(Find("GamePlayManager"));
    }

    [Fact]
    public void LevelScreenShopOpensAndClosesAndEscapeLeavesForHome()
    {
        // Kept to check that the same Func instance survives the trip home.
        var func = F;
        // The shop slides in over 1.1 s; Escape closes it at once to y -773 and hides BG, and the
        // level screen is still loaded after 0.3 s.
        Do("scene StageManager", "click btnShop _showStore", "wait 1.1");
        Assert.Equal("Shop", F.NowPnlShow);
        Assert.True(Active("BG"));
        Assert.Equal(Vector3.zero, Find("pnlStore").transform.localPosition);
        Do("key Escape");
        Assert.Equal("", F.NowPnlShow);
        Assert.False(Active("BG"));
        Assert.Equal(-773, Find("pnlStore").transform.localPosition.y);
        Do("wait 0.3");
        Assert.NotNull(Find("LevelMNGNgui"));

        Do("click btnShop _showStore", "click btnClose _closeShop");
        Assert.Equal("", F.NowPnlShow);
        // With no panel open, Escape leaves for home, and still exactly one Func exists.
        Do("key Escape", "wait 0.3");
        Assert.NotNull(Find("StageCTL"));
        Assert.Same(func, F);
        Assert.Single(Engine.Objects, g => g.GetComponent<Func>());
    }

    [Fact]
    public void ShopTabsPenListAndCoinPacksAnswerOnlyWhenPaid()
    {
        // The chosen tab shows btnChange2 and the other btnSelect.
        Do("scene StageManager", "click tabPen _pen");
        Assert.True(Active("pnlPen"));
        Assert.False(Active("pnlCoin"));
        Assert.Equal("btnChange2", Spr("tabPen/Sprite"));
        Assert.Equal("btnSelect", Spr("tabCoin/Sprite"));
        var pens = Find("PenGrid").GetComponentsInChildren<btnPen>();
        Assert.Equal(new[] { "0", "700", "900", "1000" }, pens.Select(p => p._gia));
        Assert.Equal(new[] { "pen0", "pen1", "pen2", "pen3" }, pens.Select(p => p.transform.GetChild(2).GetComponent<UISprite>().spriteName));
        Do("click tabCoin _coin");
        Assert.True(Active("pnlCoin"));
        Assert.False(Active("pnlPen"));
        Assert.Equal("btnChange2", Spr("tabCoin/Sprite"));
        Assert.Equal("btnSelect", Spr("tabPen/Sprite"));

        // Without payment the coin pack is refused; after PayEverything it adds 2000 and both coin
        // labels update.
        Do("click btnCoin2 _congTien2");
        Assert.Equal(0, F.Coin);
        Assert.Contains("refused", Output.ToString());
        PayEverything();
        Do("click btnCoin2 _congTien2");
        Assert.Equal(2000, F.Coin);
        Assert.Equal("2000", Label("lblShopCoin"));
        Assert.Equal("2000", Label("lblCoin"));
        Assert.Equal("btnChange", Spr("btnCoin2/Sprite"));
    }

    [Fact]
    public void RemoveAdsNeedsPaymentThenHidesTheBannerAndNoneOnANewStart()
    {
        // Unpaid, RemoveAds stays 0; paid, the banner is hidden and the flag survives a restart
        // with no banner shown.
        Do("click btnRemoveAds _RemoveAds");
        Assert.Equal(0, F.RemoveAds);
        Assert.True(Active("btnRemoveAds"));
        PayEverything();
        Output.GetStringBuilder().Clear();
        Do("click btnRemoveAds _RemoveAds");
        Assert.Contains("hidden", Output.ToString());
        Assert.Equal(1, F.RemoveAds);
        Assert.True(GlobalVariable.isremoveads);
        Assert.False(Active("btnRemoveAds"));

        Output.GetStringBuilder().Clear();
        Restart();
        Assert.True(GlobalVariable.isremoveads);
        Assert.False(Active("btnRemoveAds"));
        Assert.DoesNotContain("Banner", Output.ToString());
    }

    [Fact]
    public void BannerAtStartInterstitialCooldownAndRewardedVideoCallback()
    {
        Assert.Equal(1, Count("Banner banner shown"));
        var ads = Get<ShowAdmob>("ShowAdmob");
        string inter = "Interstitial interstitial shown";
        Do("send ShowAdmob ShowInterstitial");
        Assert.Equal(1, Count(inter));
        // Within timerad - 1 s a second interstitial is refused; after 2 more seconds it shows.
        Do($"wait {GlobalVariable.timerad - 1}", "send ShowAdmob ShowInterstitial");
        Assert.Equal(1, Count(inter));
        Do("wait 2", "send ShowAdmob ShowInterstitial");
        Assert.Equal(2, Count(inter));

        int rewards = 0;
        var ev = new UnityEvent();
        ev.AddListener(() => rewards++);
        Do($"wait {GlobalVariable.timerad + 1}");
        // The rewarded video pays through the event and restarts the interstitial cooldown, so the
        // next interstitial is refused.
        ads.ShowAd(ev);
        Assert.Equal(1, rewards);
        Do("send ShowAdmob ShowInterstitial");
        Assert.Equal(2, Count(inter));
        // A second rewarded video right away still pays.
        ads.ShowAd(ev);
        Assert.Equal(2, rewards);
    }

    [Fact]
    public void FuncKeepsSavedValuesAcrossAStartAndClearsRunOnlyOnes()
    {
        // Coin, mute, ads, rate, Numrate and best times are saved; the rest are run-only and reset
        // on start.
        F.Coin = 5;
        F.IsMute = 1;
        F.RemoveAds = 1;
        F.IsRate = 1;
        F.Numrate = 3;
        F._setTimeTheBest(12.5f, 4);
        F.LevelSelect = 7;
        F.IsWin = true;
        F.NowPnlShow = "Shop";
        F.Time = 3;
        F.CountLine = 2;
        F.CoinAfterGame = 9;
        F._tex[4] = F._ResourceTex[4];
        Restart();
        Assert.Equal(new[] { 5, 1, 1, 1, 3 }, new[] { F.Coin, F.IsMute, F.RemoveAds, F.IsRate, F.Numrate });
        // RemoveAds is stored under the ADS key.
        Assert.Equal(1, PlayerPrefs.GetInt("ADS"));
        Assert.Equal(12.5f, F._getTimeTheBest(4));
        Assert.Equal(0f, F._getTimeTheBest(5));
        Assert.Equal((0, false, "", 0f, 0, 0), (F.LevelSelect, F.IsWin, F.NowPnlShow, F.Time, F.CountLine, F.CoinAfterGame));
        // 61 slots, enough to index level 60 directly.
        Assert.Equal(61, F._tex.Length);
        Assert.All(F._tex, t => Assert.Null(t));
    }
}
