/*
 * Drives the GamePlay scene through scripted commands and checks what the player would see. The
 * tests cover line drawing starting time, level objects placed from their lists, in-game panels,
 * ball recolouring, timed drops, springs, water waves and the frame-rate label. GamePlayHost adds
 * one fixed drag and a Play helper that picks a level and loads the scene, drawing that drag
 * unless told not to. Each test sends commands through Do, then reads objects by path with Find or
 * Get and compares their state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public abstract class GamePlayHost : Host
{
    /// <summary>
    /// A level stroke from screen (300, 400) through (500, 400) to (700, 400). The first test
    /// expects its first point at world y of about 5.6 and its last at x of about 8.3.
    /// </summary>
    protected const string Line = "drag 300 400 500 400 700 400";
    /// <summary>
    /// The tests read time scale as whether the world runs: 0 before a line is drawn, 1 after.
    /// </summary>
    protected static float Scale => Time.timeScale;
    protected static bool On(string name) => Find(name).activeInHierarchy;

    /// <summary>Opens a level, locked or not, and draws a line so that the world runs.</summary>
    protected static void Play(int level, bool line = true)
    {
        F.LevelSelect = level;
        Do("scene GamePlay");
        if (line) Do(Line);
    }
}

public class GamePlayTests : GamePlayHost
{
    [Fact]
    public void ADragDrawsALineThatFallsAndStartsTheWorld()
    {
        // The wait lets Level 1 load from the stage menu; time must still stand at 0 until the
        // first line exists.
        Do("scene StageManager", "click \"Level 1\" LoadLevel", "wait 0.3");
        Assert.Equal(0, Scale);
        Do(Line);
        var line = Find("LineDraw/Line");
        Assert.Equal("Line", line.tag);
        var lr = line.GetComponent<LineRenderer>();
        Assert.True(lr.positionCount > 2);
        // The precision argument of 1 compares to one decimal place, so 8.25 up to 8.35 passes.
        Assert.Equal(8.3f, lr.GetPosition(lr.positionCount - 1).x, 1);
        Assert.Equal(5.6f, lr.GetPosition(0).y, 1);
        Assert.NotNull(line.GetComponent<Rigidbody2D>());
        Assert.NotNull(line.GetComponent<PolygonCollider2D>());
        Assert.Equal(1, F.CountLine);
        Assert.Equal(1, Scale);

        // NoDraw stands at world (60, 35), screen (1072, 612).
        Do("drag 300 300 310 300", "drag 1072 612 1072 400 800 400");
        Assert.Null(Find("LineDraw/Line#2"));
        Assert.Equal(1, F.CountLine);
    }

    [Fact]
    public void TheLevelsObjectsArePlacedFromTheirLists()
    {
        // No line is drawn, so time stays at 0 and every object keeps the spot it was placed on.
        Play(1, false);
        void At(string name, float x, string tag = "Untagged")
        {
            var g = Find(name);
            Assert.Equal(new Vector3(x, 0, 0), g.transform.localPosition);
            Assert.Equal(tag, g.tag);
        }
        // Each list places its entries 3 units apart along x in list order (0, 3, 6, 9), and each
        // copy carries its prefab's tag.
        At("Objects/ObjBall(Clone)", 0, "Ball");
        At("Objects/ObjUnDrawn(Clone)", 3, "UnDrawn");
        At("Objects/ObjWall(Clone)", 6);
        At("Objects/ObjWallColor(Clone)", 9);
        Assert.Equal(new Color(0, 0, 1), Get<SpriteRenderer>("ObjWallColor(Clone)").color);
        At("Instances/BB(Clone)", 0, "Ball");
        At("Instances/LiBall(Clone)", 3, "Ball");
        At("Instances/LiWall(Clone)", 6);
        At("Instances/LiUnDrawn(Clone)", 9, "UnDrawn");
    }

    [Fact]
    public void InGamePanelsOpenCloseAndEscape()
    {
        Play(1, false);
        var draw = Get<LinePhysics>("LineDraw");
        // The wait of 1.1 lets the ads panel finish sliding in, so it then rests at the local
        // origin.
        Do("click btnHint _showPnlAds", "click btnCloseAds _closePnlAds", "click btnHint _showPnlAds", "wait 1.1");
        Assert.Equal("Ads", F.NowPnlShow);
        Assert.True(On("pnlBG"));
        Assert.False(draw.enabled);
        Assert.Equal(Vector3.zero, Find("pnlADs").transform.localPosition);
        // Accepting the ads logs a rewarded video and switches the open panel to Hint.
        Do("click btnYesAds _yesAds");
        Assert.Contains("Rewarded video", Output.ToString());
        Assert.Equal("Hint", F.NowPnlShow);
        Assert.True(On("LineHint"));
        Do("key Escape");
        Assert.Equal("", F.NowPnlShow);
        Assert.False(On("pnlBG"));
        Assert.Equal(0, Scale);
        // After the reward, btnHint opens the hint straight away instead of the ads panel.
        Do("click btnHint _showPnlAds");
        Assert.Equal("Hint", F.NowPnlShow);
        Do("click btnCloseHint _closeHint");
        Assert.False(On("pnlBG"));
        Assert.Equal("", F.NowPnlShow);

        Do("click btnShop _showPnlStore");
        Assert.Equal("Shop", F.NowPnlShow);
        Do("click btnCloseShop _closePnlStore");
        Assert.Equal("", F.NowPnlShow);
        Assert.True(draw.enabled);
        Assert.Equal(0, Scale);
        Do("click btnShop _showPnlStore");
        // Escape is held for 0.1 seconds rather than tapped; it must close the shop without
        // opening LevelMNGNgui.
        Input.SetKey(KeyCode.Escape, true);
        Do("wait 0.1");
        Input.SetKey(KeyCode.Escape, false);
        Assert.Equal("", F.NowPnlShow);
        Do("wait 0.5");
        Assert.Null(Find("LevelMNGNgui"));
        Do(Line);
        Assert.Equal(1, F.CountLine);
        Assert.Equal(1, Scale);
        // With a line drawn, the open shop holds time at 0, and a click outside sends the panel
        // back to y = -773 and restores the time scale of 1.
        Do("click btnShop _showPnlStore", "wait 1.1");
        Assert.Equal(0, Scale);
        Do("click pnlBG _closOutside");
        Assert.False(On("pnlBG"));
        Assert.Equal(new Vector3(0, -773, 0), Find("pnlStore").transform.localPosition);
        Assert.Equal(1, Scale);
        // With no panel open, Escape brings up LevelMNGNgui.
        Do("key Escape", "wait 0.5");
        Assert.NotNull(Find("LevelMNGNgui"));
    }

    [Fact]
    public void ABallIsRecolouredAndRetagged()
    {
        Play(1, false);
        // Only the object tagged Ball is recoloured red and retagged RedBall. BlueBall keeps its
        // tag and its white colour.
        Do("touch ChangeZone Ball", "touch ChangeZone BlueBall");
        Assert.Equal("RedBall", Find("Ball").tag);
        Assert.Equal(new Color(1, 0, 0), Get<SpriteRenderer>("Ball").color);
        Assert.Equal("BlueBall", Find("BlueBall").tag);
        Assert.Equal(Color.white, Get<SpriteRenderer>("BlueBall").color);
    }

    [Fact]
    public void BallsDropASecondApartWithTheCountShown()
    {
        Play(1, false);
        // Before a line is drawn nothing drops, and the counter still shows all 3 balls.
        Do("wait 2");
        Assert.Equal("3", Get<Text>("txtDrop").text);
        int Dropped() => Find("Dropper").GetComponentsInChildren<Transform>().Count(t => t.name == "DropBall(Clone)");
        // The extra 0.05 seconds past one second lets the first drop land. Three seconds later all
        // 3 balls have dropped and the counter reads 0.
        Do(Line, "wait 1.05");
        Assert.Equal(1, Dropped());
        Assert.Equal("2", Get<Text>("txtDrop").text);
        Assert.Equal(new Vector3(0, -28.6f, 0), Find("DropBall(Clone)").transform.localPosition);
        Do("wait 3");
        Assert.Equal(3, Dropped());
        Assert.Equal("0", Get<Text>("txtDrop").text);
    }

    [Fact]
    public void SpringsPushABodyUpAndStretchWithHeight()
    {
        Play(1);
        foreach (var (spring, ball, minY) in new[] { ("Spring", "Ball", 0.1f), ("Spring2", "Wood", 0.5f) })
        {
            var body = Get<Rigidbody2D>(ball);
            Do($"hit {spring} {ball}", "wait 0.1");
            // 1992 is the sum of the four pushes seen over the 0.1-second contact, the later ones
            // slightly weaker.
            Assert.Equal(500 + 500 + 498 + 494, body.totalForce.y);
            Assert.Equal(0, body.totalForce.x);
            // Once the contact ends, no further force is added.
            Do($"unhit {spring} {ball}", "wait 0.1");
            var f = body.totalForce;
            Do("wait 0.2");
            Assert.Equal(f, body.totalForce);
            var t = Find(spring).transform;
            t.localPosition = new Vector3(t.localPosition.x, -20, 0);
            Do("wait 0.1");
            // The body's y scale follows (y - minY) / -45.6. For Spring at y = -20 with minY 0.1,
            // that gives -20.1 / -45.6 ≈ 0.441.
            Assert.Equal((-20 - minY) / -45.6f, Find(spring + "/Body").transform.localScale.y, 3);
        }
    }

    [Fact]
    public void WaterShowsItsWaveOnEntryAndScrollsWhileTimeRuns()
    {
        Play(1, false);
        Assert.False(On("Water/Wave"));
        // The wave stays hidden until a ball touches the water, and its image does not scroll
        // while time stands at 0.
        Do("touch Water Ball", "wait 0.5");
        Assert.True(On("Water/Wave"));
        var img = Get<RawImage>("Wave");
        Assert.Equal(0, img.uvRect.x);
        Do(Line);
        float x = img.uvRect.x;
        Do("wait 1");
        // Once time runs, uvRect.x falls by 0.5 per second.
        Assert.Equal(x - 0.5f, img.uvRect.x, 2);
    }

    [Fact]
    public void ScreenRatioIsLoggedAndFrameRateShown()
    {
        Play(1, false);
        // One output line must hold only the width-to-height ratio 1.7777…, as a 16:9 screen
        // gives.
        Assert.Matches(@"(?m)^1\.77777\d*\r?$", Output.ToString());
        // The frame-rate text reaches the output through GUI.Label, which prefixes it with
        // "[label]".
        Assert.Matches(@"\[label\] [\d.]+ ms \(\d+ fps\)", Output.ToString());
    }
}
