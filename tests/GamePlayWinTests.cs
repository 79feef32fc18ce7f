/*
 * Checks the gameplay win path by feeding scripted touch, leave, wait and send commands. Meeting a
 * level's goal starts a countdown shown as Count3, Count2 and Count1, each for one second, and
 * then pnlWin appears. The panel shows stars, coins, the best time, rewarded x2 coins and rate
 * prompts. Tests set fields on the shared Func instance F, such as Time and Numrate, between
 * commands, so the order of those assignments and the waits decides what each assertion sees.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayWinTests : GamePlayHost
{
    /// <summary>
    /// True during any of the three countdown steps, so a false result shows that no countdown is
    /// running at all, not just that one step is hidden.
    /// </summary>
    static bool Counting => On("Count3") || On("Count2") || On("Count1");

    /// <summary>Wins level 1 (its goal: the ball touches it) with the given time played.</summary>
    static void Win(float time)
    {
        Play(1);
        // The time is set by hand rather than waited out, so star and best-time checks get exact
        // numbers.
        F.Time = time;
        // 3.5 seconds covers the three one-second countdown steps plus the half second after
        // Count1 before pnlWin shows, as the countdown test traces.
        Do("touch Goal Ball", "wait 3.5");
    }

    [Fact]
    public void SetMissionGivesTheLevelsGoalsAndTheWinWaitsForAll()
    {
        Play(2);
        var m = Get<MissonCon>("GreenCup/Top");
        Assert.Equal((MissonCon.MissionType.ManyBallInCup, "Ball", 3), (m._type, m._other, m._numBallToWin));
        // Two balls in a cup that needs three start nothing; the third touch starts Count3.
        Do("touch GreenCup/Top Ball", "touch GreenCup/Top Ball", "wait 0.1");
        Assert.False(Counting);
        Do("touch GreenCup/Top Ball", "wait 0.1");
        Assert.True(On("Count3"));

        Play(27);
        // BlueCup touched by Ball does not count toward level 27; only the BlueBall touch
        // completes all three cups.
        Do("touch GreenCup/Top Ball", "touch RedCup/Top RedBall", "touch BlueCup/Top Ball", "wait 0.1");
        Assert.False(Counting);
        Do("touch BlueCup/Top BlueBall", "wait 0.1");
        Assert.True(On("Count3"));
    }

    [Fact]
    public void ALeaveOrATrapStopsTheCountdownAndASpikeBarsTheWin()
    {
        Play(29);
        // A different ball leaving the cup does not stop the countdown, since Count2 is on after
        // 1.1 s.
        Do("touch BlueCup/Top BlueBall", "leave BlueCup/Top Ball", "wait 1.1");
        Assert.True(On("Count2"));
        Do("leave BlueCup/Top BlueBall", "wait 0.1");
        Assert.False(Counting);
        Assert.False(F.IsWin);
        // A new touch restarts the countdown at Count3, not at the step where it stopped.
        Do("touch BlueCup/Top BlueBall", "wait 0.1");
        Assert.True(On("Count3"));
        Assert.False(On("Count2"));
        Do("touch Trap Ball", "wait 1.1");
        Assert.False(Counting);
        // A Spike touched after the countdown has begun does not stop the win. The next block
        // shows that a Spike touched first keeps the countdown from starting.
        Do("touch BlueCup/Top BlueBall", "touch Spike Ball", "wait 3.5");
        Assert.True(On("pnlWin"));

        Play(29);
        Do("touch Spike Ball", "touch BlueCup/Top BlueBall", "wait 3.5");
        Assert.False(Counting);
        Assert.False(On("pnlWin"));
    }

    [Fact]
    public void Level38And40CountersGoDown()
    {
        Play(28);
        Assert.Equal("12", Get<Text>("txtCount").text);
        Do("touch Ball Coin1");
        Assert.Equal("11", Get<Text>("txtCount").text);

        Play(30);
        Do("touch GreenCup/Top Ball", "touch RedCup/Top RedBall", "touch BlueCup/Top BlueBall");
        // Each cup counter reads 9 after one matching touch.
        Assert.Equal("9", Get<Text>("txtGreen").text);
        Assert.Equal("9", Get<Text>("txtRed").text);
        Assert.Equal("9", Get<Text>("txtBlue").text);
    }

    [Fact]
    public void AWinCountsDownShowsThePanelKeepsTheThumbnailAndUnlocksTheNext()
    {
        // Entering through the level screen and its 0.3 s fade leaves about one played second on
        // F.Time, hence the 0.9 to 1.2 range.
        Do("scene StageManager", "click \"Level 1\" LoadLevel", "wait 0.3", Line, "wait 1");
        Assert.InRange(F.Time, 0.9f, 1.2f);
        Assert.Null(F._tex[1]);
        Do("touch Goal Ball", "wait 0.1");
        // Kept so the later equality shows the clock stopped while the countdown ran.
        float time = F.Time;
        Assert.True(On("Count3"));
        Do("wait 1");
        Assert.True(On("Count2"));
        Do("wait 1");
        Assert.True(On("Count1"));
        Assert.False(On("pnlWin"));
        Do("wait 1.5");
        Assert.False(On("Count1"));
        Assert.True(On("pnlWin"));
        Assert.False(On("KhungGamePlay"));
        Assert.Equal(time, F.Time);
        // About one second played is under the 20 s edge, so three stars.
        Assert.Equal(3, GamePlayManager._setStar);
        Assert.NotNull(F._tex[1]);
        Assert.NotNull(Get<UI2DSprite>("imgWin").sprite2D);
        // Winning level 1 saves Level2 as 1, the unlock flag the level screen reads.
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Assert.Equal(0, Scale);
    }

    [Fact]
    public void StarsComeFromTheTimeAgainstTheLevelsTime()
    {
        Play(1, false);
        var gm = Get<GamePlayManager>("GamePlayManager");
        // Pairs sit on each side of the edges: up to 20 s gives three stars, up to 40 s two, and
        // beyond that one.
        foreach (var (t, stars) in new[] { (20f, 3), (20.1f, 2), (40f, 2), (40.1f, 1) })
        {
            F.Time = t;
            gm._setStarWin();
            Assert.Equal(stars, GamePlayManager._setStar);
        }
    }

    [Fact]
    public void WinPanelGivesStarsCoinsForNewStarsBestTimeX2AndShare()
    {
        Win(30);
        // 30 s earns two stars, so sending _setStar3 leaves Star3 off; two new stars pay 20 coins.
        Do("send pnlWin _setStar2", "send pnlWin _setStar3");
        Assert.True(On("pnlWin/Star1") && On("pnlWin/Star2"));
        Assert.False(On("pnlWin/Star3"));
        Assert.Equal(20, F.Coin);
        Assert.Equal("20", Get<UILabel>("pnlWin/lblCoin").text);
        Assert.Equal("30", Get<UILabel>("lblTime").text);
        Assert.Equal(30f, F._getTimeTheBest(1));
        // After the rewarded video both CoinAfterGame and Coin read 30, and the x2 button hides.
        Do("click btnX2Coin x2Coin");
        Assert.Contains("Rewarded video", Output.ToString());
        Assert.Equal(30, F.CoinAfterGame);
        Assert.Equal(30, F.Coin);
        Assert.False(On("btnX2Coin"));
        Do("click btnShare _share");
        Assert.Contains("Share: ", Output.ToString());

        // A 10 s win lifts level 1 to three stars, so only the one new star pays 10 coins, 30 to
        // 40, and 10 s becomes the best time.
        Win(10);
        Do("send pnlWin _setStar3");
        Assert.True(On("pnlWin/Star3"));
        Assert.Equal(10, F.CoinAfterGame);
        Assert.Equal(40, F.Coin);
        Assert.Equal(10f, F._getTimeTheBest(1));

        // After a restart a slower three-star win pays nothing, offers no x2 and keeps the 10 s
        // best, so stars and best time are saved values.
        Restart();
        Win(15);
        Assert.Equal(0, F.CoinAfterGame);
        Assert.Equal(40, F.Coin);
        Assert.False(On("btnX2Coin"));
        Assert.Equal(10f, F._getTimeTheBest(1));
    }

    [Fact]
    public void RatePanelShowsOnTheThirdWinThenLaterNeverOrRateNow()
    {
        for (int i = 1; i <= 3; i++)
        {
            Win(5);
            Assert.Equal(i == 3, On("pnlRate"));
        }
        Do("click btnLater _later");
        Assert.False(On("pnlRate"));
        // With Numrate at 2 the panel returns only on the third win of this loop.
        F.Numrate = 2;
        for (int i = 3; i <= 5; i++)
        {
            Win(5);
            Assert.Equal(i == 5, On("pnlRate"));
        }
        int coin = F.Coin;
        // Rate now pays 100 coins and, even with Numrate at 4, no panel follows.
        Do("click btnRateNow _rateNow");
        Assert.Equal(coin + 100, F.Coin);
        Assert.False(On("pnlRate"));
        F.Numrate = 4;
        Win(5);
        Assert.False(On("pnlRate"));

        // Clearing IsRate lets the panel show again; Never sets IsRate to 1.
        F.IsRate = 0;
        F.Numrate = 4;
        Win(5);
        Do("click btnNever _never");
        Assert.Equal(1, F.IsRate);
        Assert.False(On("pnlRate"));
    }

    [Fact]
    public void EatingTheCoinsWinsTheLevel()
    {
        Play(1);
        // Two of the three coins start nothing; the third removes every coin and starts the
        // countdown.
        Do("touch EatBall Coin1", "touch EatBall Coin2", "wait 0.5");
        Assert.False(Counting);
        Do("touch EatBall Coin3", "wait 0.1");
        Assert.Null(Find("Coin1") ?? Find("Coin2") ?? Find("Coin3"));
        Assert.True(On("Count3"));
        Do("wait 3.5");
        Assert.True(On("pnlWin"));
    }
}
