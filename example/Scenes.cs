// The scenes as the Unity editor would hold them, built in code from blank placeholders: the game's
// components and the stand-ins, wired as their fields need. Prefab templates sit under an inactive
// "Prefabs" holder. Wires is what NGUI keeps on a button: its onClick target and method.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The home screen's play button: no script of the game loads the level screen from a button.
public class SceneLoader : MonoBehaviour
{
    /// <summary>
    /// Play sets this to "StageManager"; _load passes it to AutoFade.LoadLevel along with 0.25, 0
    /// and Color.clear.
    /// </summary>
    public string _scene;
    /// <summary>
    /// Play gives btnPlay a Wires entry pointing here, so a click or send of _load on btnPlay ends
    /// in this method.
    /// </summary>
    public void _load() { AutoFade.LoadLevel(_scene, 0.25f, 0, Color.clear); }
}

/// <summary>
/// Builds each scene's objects when SceneManager loads it: Register maps each name in All to its
/// builder, and each builder starts with Begin. Begin clears Wires and makes a fresh Prefabs holder
/// and camera. Wires, _prefabs and _x are static and shared by all builders, so they describe the
/// scene built last.
/// </summary>
static class Scenes
{
    /// <summary>
    /// Holds one entry per button object, and a later write for the same object replaces the
    /// earlier one. Begin clears it at the start of each build, so once a build ends it lists that
    /// scene's wired buttons.
    /// </summary>
    public static readonly Dictionary<GameObject, (MonoBehaviour target, string method)> Wires = new();
    /// <summary>
    /// Begin sets this to the inactive Prefabs root. Ball and Wall compare their parent against it:
    /// a template built here keeps position zero instead of taking a slot in the Item row.
    /// </summary>
    static Transform _prefabs;
    /// <summary>
    /// The running x for Item. Level resets it to -90, and Item adds 6 before each use, so the
    /// first item stands at -84, the second at -78, and so on.
    /// </summary>
    static float _x;

    /// <summary>
    /// Program's scene command checks names against these keys, and Start loads "Play", the first
    /// of them.
    /// </summary>
    public static readonly Dictionary<string, System.Action> All = new()
    {
        ["Play"] = Play, ["StageManager"] = StageManager, ["LevelList"] = LevelList, ["GamePlay"] = GamePlay
    };

    public static void Register()
    {
        // Every name has to be registered before SceneManager.LoadScene can build it, which is why
        // Start calls this before loading "Play".
        foreach (var s in All) SceneManager.Register(s.Key, s.Value);
    }

    /// <summary>
    /// The tag is set only when one is given, so other objects keep their default tag. With active
    /// false the object is inactive even under an active parent.
    /// </summary>
    static GameObject Go(string name, Transform parent = null, bool active = true, string tag = null)
    {
        var g = new GameObject(name);
        // A null parent leaves the object at the scene root.
        g.transform.SetParent(parent);
        if (tag != null) g.tag = tag;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Unlike Go, this creates the object with a RectTransform, which the RectTransform casts in
    /// LevelList and GamePlay depend on. It never sets a tag.
    /// </summary>
    static GameObject UI(string name, Transform parent, bool active = true)
    {
        var g = new GameObject(name, typeof(RectTransform));
        g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Each of these three helpers adds its component to a new active child made by Go and returns
    /// the component, not the GameObject.
    /// </summary>
    static UILabel Label(string name, Transform parent) => Go(name, parent).AddComponent<UILabel>();
    static UISprite Spr(string name, Transform parent) => Go(name, parent).AddComponent<UISprite>();
    static Text Txt(string name, Transform parent) => Go(name, parent).AddComponent<Text>();

    // An NGUI button: a BoxCollider for taps, and its onClick wiring when it has a target.
    static GameObject Btn(string name, Transform parent, MonoBehaviour target = null, string method = null)
    {
        var g = Go(name, parent);
        g.AddComponent<BoxCollider>();
        // With no target nothing is wired, so a click or send on this button goes to the object's
        // own components unless the method is onClick on a Button.
        if (target) Wires[g] = (target, method);
        return g;
    }

    // A button with child 0 a UISprite and child 1 a UILabel (shop tabs and coin packs).
    static GameObject Tab(string name, Transform parent, MonoBehaviour target, string method)
    {
        var g = Btn(name, parent, target, method);
        // Creation order fixes the child indices: Sprite is made first and becomes child 0, Label
        // second and becomes child 1.
        Spr("Sprite", g.transform);
        Label("Label", g.transform);
        return g;
    }

    static T Tween<T>(GameObject g, Vector3 from, Vector3 to) where T : UITweener
    {
        var t = g.AddComponent<T>();
        t.from = from;
        t.to = to;
        // The tween keeps its from and to values but stays disabled, so it stays idle until
        // something enables it.
        t.enabled = false;
        return t;
    }

    static Sprite Blank(string name)
    {
        // Each sprite is a blank 1x1 texture. Only the name set next tells sprites apart, and Show
        // prints that name as img=.
        var s = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        s.name = name;
        return s;
    }

    /// <summary>
    /// Every builder calls this first.
    /// </summary>
    static void Begin()
    {
        Wires.Clear();
        // Templates parented to this inactive root are not active in the hierarchy, so Show skips
        // them and Find ranks them after active objects with the same name.
        _prefabs = Go("Prefabs", null, false).transform;
        var cam = Go("Main Camera", null, true, "MainCamera");
        cam.AddComponent<Camera>().orthographicSize = 50;
        // With orthographicSize 50 the camera shows 100 units from top to bottom, centred on the
        // origin and 10 units back.
        cam.transform.localPosition = new Vector3(0, 0, -10);
    }

    static void MakeFunc(Transform parent)
    {
        var g = Go("Func", parent);
        var f = g.AddComponent<Func>();
        f._sound = g.AddComponent<AudioSource>();
        f._clipButton = new AudioClip("button");
        f._clipStar = new AudioClip("star");
        // Range(0, 61) makes 61 sprites, named level0 to level60.
        f._ResourceTex = Enumerable.Range(0, 61).Select(i => Blank("level" + i)).ToArray();
    }

    static void Play()
    {
        // Home screen: one Func at the root, ad and purchase objects, a UI Root with StageCTL and
        // its mute button, a remove-ads button and the play button.
        Begin();
        MakeFunc(null);
        Go("ShowAdmob").AddComponent<ShowAdmob>();
        Go("PurchaseInappHandler").AddComponent<PurchaseInappHandler>();
        var ui = Go("UI Root").transform;
        var stage = Go("StageCTL", ui).AddComponent<StageCTL>();
        stage._btnMute = Btn("btnMute", ui, stage, "_mute");
        Spr("Sprite", stage._btnMute.transform);
        // btnRemoveAds has no wiring, so its calls reach the RemoveAds component on the same
        // object.
        Btn("btnRemoveAds", ui).AddComponent<RemoveAds>();
        var play = Btn("btnPlay", ui);
        var load = play.AddComponent<SceneLoader>();
        load._scene = "StageManager";
        // Wired by hand rather than through Btn, because the target SceneLoader is added to the
        // button only after Btn has created it.
        Wires[play] = (load, "_load");
    }

    static void StageManager()
    {
        // Level select screen: a paged NGUI scroll view of level buttons, ScrollviewController
        // with next and previous buttons, the store panel with ShopCTL, and a Func under an
        // inactive holder.
        Begin();
        var ui = Go("UI Root").transform;
        var mng = Go("LevelMNGNgui", ui).AddComponent<LevelMNGNgui>();
        var view = Go("ScrollView", ui);
        var scroll = view.AddComponent<UIScrollView>();
        view.AddComponent<UICenterOnChild>();
        view.AddComponent<SpringPanel>();
        view.AddComponent<UIPanel>();
        // Page n stands at the view's centre when the view's x is 292 - 1196 n.
        var grid = Go("Grid", view.transform);
        grid.transform.localPosition = new Vector3(-292, 0, 0);
        // Pages sit 1196 apart. Page 0 stands centred at view x 292, and page 1 at 292 - 1196 =
        // -904.
        grid.AddComponent<UIGrid>().cellWidth = 1196;
        mng._tran = grid.transform;
        mng._numTranParent = 10;
        mng._gird1 = Go("Page", _prefabs);
        // The level button template is active itself but sits under the inactive Prefabs root. It
        // is tagged LevelButton and has a BoxCollider for taps.
        var b = Go("LevelButton", _prefabs, true, "LevelButton");
        var bn = b.AddComponent<ButtonNgui>();
        b.AddComponent<BoxCollider>();
        bn._image = Spr("Sprite", b.transform);
        Go("Thumb", b.transform).AddComponent<UI2DSprite>();
        bn._unlockImage = Go("Lock", b.transform);
        // The three star children start inactive.
        bn._star1 = Go("Star1", b.transform, false);
        bn._star2 = Go("Star2", b.transform, false);
        bn._star3 = Go("Star3", b.transform, false);
        mng._button = b;
        // FuncHolder is an inactive root, so the Func that MakeFunc builds under it does not wake
        // while it stays there.
        mng._gb = Go("FuncHolder", null, false);
        MakeFunc(mng._gb.transform);
        // Sixty empty entries, indices 0 to 59.
        mng._levelList = Enumerable.Range(0, 60).Select(i => new LevelMNGNgui._buttonCTl()).ToList();
        mng._select = Label("lblSelect", ui);
        mng._level = Label("lblLevel", ui);
        mng._sumStar = Label("lblSumStar", ui).gameObject;
        var coin = Label("lblCoin", ui);
        // The same coin label is given to ShopCTL as _txtCoin1 further down, so both scripts write
        // to one object.
        mng._txtCoin = coin.gameObject;

        var sc = Go("ScrollviewController", ui).AddComponent<ScrollviewController>();
        sc._tran = grid.transform;
        // An empty object at the UI Root, handed over as _tranDefault.
        sc._tranDefault = Go("Centre", ui).transform;
        sc.scrview = scroll;
        Btn("btnNext", ui, sc, "_nextGird");
        // btnNext calls _nextGird and btnPrev calls _preGird on ScrollviewController.
        Btn("btnPrev", ui, sc, "_preGird");

        var stage = Go("LevelStageCTL", ui).AddComponent<LevelStageCTL>();
        stage._bG = Go("BG", ui, false);
        var store = Go("pnlStore", ui);
        // The store begins off screen at y -773, the same as its tween's from, and the tween
        // carries it to the origin.
        store.transform.localPosition = new Vector3(0, -773, 0);
        Tween<TweenPosition>(store, new Vector3(0, -773, 0), Vector3.zero);
        stage._pnlStore = store;
        Btn("btnShop", ui, stage, "_showStore");
        // btnShop opens the store through LevelStageCTL._showStore; the close button, a child of
        // the store, calls _closeShop.
        Btn("btnClose", store.transform, stage, "_closeShop");
        Btn("btnRemoveAds", ui).AddComponent<RemoveAds>();

        var shop = store.AddComponent<ShopCTL>();
        var all = Go("pnlAll", store.transform);
        var pnlCoin = Go("pnlCoin", all.transform);
        // pnlCoin starts active and pnlPen inactive.
        var pnlPen = Go("pnlPen", all.transform, false);
        shop._allPnlInShop = all;
        // The tab array is in the order coin, then pen, and each tab is wired back to ShopCTL.
        shop.btnAllInShop = new[] { Tab("tabCoin", store.transform, shop, "_coin"), Tab("tabPen", store.transform, shop, "_pen") };
        // Range(1, 4) yields 1 to 4, which gives btnCoin1 to btnCoin4 wired to _congTien1 to
        // _congTien4 in turn.
        shop._btnBuyCoin = Enumerable.Range(1, 4).Select(i => Tab("btnCoin" + i, pnlCoin.transform, shop, "_congTien" + i)).ToArray();
        shop._animCoin = Go("animCoin", store.transform, false);
        shop._animCoin.AddComponent<UILabel>();
        // The inactive coin animation has a label and a disabled tween that rises from the origin
        // to y 100.
        Tween<TweenPosition>(shop._animCoin, Vector3.zero, new Vector3(0, 100, 0));
        shop._txtCoin2 = Label("lblShopCoin", store.transform);
        shop._txtCoin1 = coin;
        // The pen button template lives in Prefabs, with btnPen and the children Bg, Price and
        // Icon in that order.
        var pen = Btn("PenButton", _prefabs);
        pen.AddComponent<btnPen>();
        Spr("Bg", pen.transform);
        Label("Price", pen.transform);
        Spr("Icon", pen.transform);
        shop._penAvc = pen;
        shop.ParentPen = Go("PenGrid", pnlPen.transform);
        shop.ParentPen.AddComponent<UIGrid>().cellWidth = 200;
        // Four empty pen entries.
        shop._buttonPenList = Enumerable.Range(0, 4).Select(i => new ShopCTL._Penimg()).ToList();
    }

    static void LevelList()
    {
        // Level list on uGUI: a Canvas holding LevelManager, a two-page panel moved by ScrollRect,
        // an unlock button, and a Text-and-Button level template. It is the only scene with a
        // ScrollRect, which is what Program.Drag looks for.
        Begin();
        var canvas = UI("Canvas", null);
        canvas.AddComponent<Canvas>();
        var lm = Go("LevelManager", canvas.transform).AddComponent<LevelManager>();
        var b = UI("LevelButton", _prefabs);
        b.tag = "LevelButton";
        var lb = b.AddComponent<LevelButton>();
        // The level number Text goes on the button object itself, not on a child.
        lb._levelText = b.AddComponent<Text>();
        b.AddComponent<Button>();
        lb._star1 = UI("Star1", b.transform, false);
        lb._star2 = UI("Star2", b.transform, false);
        lb._star3 = UI("Star3", b.transform, false);
        lm._button = b;
        var panel = UI("Panel", canvas.transform);
        var page1 = (RectTransform)UI("Page1", panel.transform).transform;
        var page2 = (RectTransform)UI("Page2", panel.transform).transform;
        // Page2 sits 1280 to the right of Page1, which stays at the panel's origin.
        page2.anchoredPosition = new Vector2(1280, 0);
        lm._transform = page1;
        lm._trans21_40 = page2;
        // Range(1, 40) yields 40 entries with the texts "1" to "40".
        lm._levelList = Enumerable.Range(1, 40).Select(i => new LevelManager.Level { _levelText = i.ToString() }).ToList();
        var sr = panel.AddComponent<ScrollRect>();
        // _panel is the panel's own RectTransform, the one Program.Drag moves along x with the
        // pointer.
        sr._panel = (RectTransform)panel.transform;
        sr._center = (RectTransform)UI("Center", canvas.transform).transform;
        sr._pnl = new[] { page1, page2 };
        // The unlock button calls LevelManager._unLock.
        Btn("unlock", canvas.transform, lm, "_unLock");
    }

    static void GamePlay()
    {
        Begin();
        // LevelSelect is read from the Func kept from earlier scenes. With no Func, level 0 is
        // built.
        int level = Func._instance ? Func._instance.LevelSelect : 0;
        var ui = Go("UI Root").transform;
        var canvas = UI("Canvas", null);
        canvas.AddComponent<Canvas>();
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(1280, 720);
        var frame = (RectTransform)UI("KhungGamePlay", canvas.transform).transform;
        frame.sizeDelta = new Vector2(1000, 600);

        var line = Go("LineDraw");
        var lp = line.AddComponent<LinePhysics>();
        lp._lineSize = 1;
        // "UnDrawn" is the same tag given below to NoDraw, ObjUnDrawn and LiUnDrawn.
        lp._unDrawn = new[] { "UnDrawn" };
        lp._mater = new Material();
        lp._phy = new PhysicsMaterial2D();
        var gm = Go("GamePlayManager").AddComponent<GamePlayManager>();

        var ss = Go("SetStar", ui).AddComponent<SetStar>();
        ss._khungGamePlay = frame;
        ss._gamePlayerManager = gm;
        // Each counter starts inactive with a disabled tween that scales from zero to one.
        GameObject Count(string n)
        {
            var g = Go(n, ui, false);
            Tween<TweenScale>(g, Vector3.zero, Vector3.one);
            return g;
        }
        ss._3 = Count("Count3");
        ss._2 = Count("Count2");
        ss._1 = Count("Count1");
        // The win effect and pnlWin both start inactive.
        ss._effectWin = Go("effectWin", ui, false);
        var win = Go("pnlWin", ui, false);
        ss._pnlWin = win;
        var w = win.transform;
        ss._img = Go("imgWin", w).AddComponent<UI2DSprite>();
        var pw = win.AddComponent<pnlWinCTL>();
        pw._line = line;
        pw._txtTime = Label("lblTime", w).gameObject;
        pw._star1 = Go("Star1", w, false);
        pw._star2 = Go("Star2", w, false);
        pw._star3 = Go("Star3", w, false);
        pw._coinAFterGame = Label("lblCoin", w);
        // The x2 coin button is wired to pnlWinCTL.x2Coin and is also given to pnlCTL as
        // _btnX2Coin, so both scripts hold the same object.
        var x2 = Btn("btnX2Coin", w, pw, "x2Coin");
        pw.x50 = Label("lblX50", x2.transform);
        pw._min = Go("MiniCam", ui).AddComponent<MiniCam>();
        pw._wwin = ss;
        // btnNext is made with Go, so it has no collider and no wiring, and any call on it goes to
        // its own components.
        pw._nextButton = Go("btnNext", w);
        pw._pnlRate = Go("pnlRate", w, false);
        // pnlRate starts inactive and holds three buttons wired to _never, _later and _rateNow on
        // pnlWinCTL.
        Btn("btnNever", pw._pnlRate.transform, pw, "_never");
        Btn("btnLater", pw._pnlRate.transform, pw, "_later");
        Btn("btnRateNow", pw._pnlRate.transform, pw, "_rateNow");
        Btn("btnShare", w, pw, "_share");
        Go("NativeShare").AddComponent<NativeShare>();

        var pc = Go("pnlCTL", ui).AddComponent<pnlCTL>();
        // Each panel is placed at its from position, and a disabled tween runs from there to the
        // origin.
        GameObject Panel(string n, Vector3 from, bool active = true)
        {
            var g = Go(n, ui, active);
            g.transform.localPosition = from;
            Tween<TweenPosition>(g, from, Vector3.zero);
            return g;
        }
        pc._pnlBG = Btn("pnlBG", ui, pc, "_closOutside");
        // Btn always makes an active object, so pnlBG is switched off after it is wired to
        // _closOutside.
        pc._pnlBG.SetActive(false);
        pc._pnlADs = Panel("pnlADs", new Vector3(0, -732, 0));
        pc._pnlHint = Panel("pnlHint", new Vector3(1529, 0, 0));
        pc._pnlStore = Panel("pnlStore", new Vector3(0, -773, 0));
        // LineHint waits off screen at x -1529 and, unlike the other three panels, starts
        // inactive.
        pc._LineHint = Panel("LineHint", new Vector3(-1529, 0, 0), false);
        pc._Line = line;
        pc._btnX2Coin = x2;
        Btn("btnHint", ui, pc, "_showPnlAds");
        Btn("btnYesAds", pc._pnlADs.transform, pc, "_yesAds");
        Btn("btnCloseAds", pc._pnlADs.transform, pc, "_closePnlAds");
        Btn("btnCloseHint", pc._pnlHint.transform, pc, "_closeHint");
        Btn("btnShop", ui, pc, "_showPnlStore");
        Btn("btnCloseShop", pc._pnlStore.transform, pc, "_closePnlStore");
        Go("ScaleGamePlay").AddComponent<ScaleGamePlay>();
        Go("ShowFPS").AddComponent<ShowFPS>();
        // The level objects are built last because MissionTo needs the SetStar made above.
        Level(ss, level);
    }

    // A level object in a row along the bottom, clear of the space where lines are drawn.
    static GameObject Item(string name, Transform parent, string tag = null)
    {
        var g = Go(name, parent, true, tag);
        // Each item takes the next slot: with _x at -90 the first lands at (-84, -45) and the
        // second at (-78, -45).
        g.transform.localPosition = new Vector3(_x += 6, -45, 0);
        return g;
    }

    static T Col<T>(GameObject g, bool trigger = false) where T : Collider2D
    {
        var c = g.AddComponent<T>();
        // With trigger true the collider only reports contacts and does not block movement.
        c.isTrigger = trigger;
        return c;
    }

    // A round body: collider, rigid body and a sprite to colour.
    static GameObject Ball(string name, Transform parent, string tag)
    {
        // A template under _prefabs stays at position zero; anything else takes a slot in the row
        // through Item.
        var g = parent == _prefabs ? Go(name, parent, true, tag) : Item(name, parent, tag);
        Col<CircleCollider2D>(g);
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<SpriteRenderer>();
        return g;
    }

    static GameObject Wall(string name, Transform parent, string tag = null)
    {
        // Walls follow the same rule as Ball: templates stay at zero and other walls take a row
        // slot.
        var g = parent == _prefabs ? Go(name, parent, true, tag) : Item(name, parent, tag);
        Col<BoxCollider2D>(g);
        g.AddComponent<SpriteRenderer>();
        return g;
    }

    // A mission holder; SetMission sets the level's own, the rest stay Null against no tag.
    static MissonCon Mission(GameObject g, MissonCon.MissionType type = MissonCon.MissionType.Null, string other = "None")
    {
        // The defaults give a Null mission against "None".
        var m = g.AddComponent<MissonCon>();
        m._type = type;
        m._other = other;
        return m;
    }

    // Levels that SetMission gives a mission; the others get theirs from the scene (the "Goal").
    static readonly int[] SetMissionLevels = { 2, 4, 6, 7, 10, 15, 16, 18, 20, 22, 26, 27, 28, 29, 30, 31, 34, 36, 39, 41, 44 };

    static void Level(SetStar ss, int level)
    {
        // Resetting the row start here means every GamePlay build lays out its items from the same
        // x.
        _x = -90;
        // The Level object is tagged Level and placed under a new root named Game.
        var lv = Go("Level", Go("Game").transform, true, "Level");
        var l = lv.transform;
        lv.AddComponent<MissionTo>()._setStar = ss;
        lv.AddComponent<SetMission>();
        var l40 = lv.AddComponent<Level40>();
        l40._txtGreen = Txt("txtGreen", l);
        l40._txtBlue = Txt("txtBlue", l);
        l40._txtRed = Txt("txtRed", l);
        lv.AddComponent<Level38>()._txt = Txt("txtCount", l);
        // Seven cups, one per id. Each cup has a trigger child named Top that holds a Null
        // mission.
        foreach (var id in new[] { setID.IdName.GreenCup, setID.IdName.RedCup, setID.IdName.BlueCup, setID.IdName.ChongChong,
            setID.IdName.BallCong, setID.IdName.BallTru, setID.IdName.DuQuay })
        {
            var cup = Item(id.ToString(), l);
            cup.AddComponent<setID>()._type = id;
            var top = Go("Top", cup.transform);
            Col<BoxCollider2D>(top, true);
            Mission(top);
        }
        var ball = Ball("Ball", l, "Ball");
        ball.AddComponent<setID>()._type = setID.IdName.Ball;
        Mission(ball);
        var hv = Wall("hvRed", l);
        hv.AddComponent<setID>()._type = setID.IdName.hvRed;
        Mission(hv);
        var wood = Ball("Wood", l, null);
        wood.AddComponent<setID>()._type = setID.IdName.Wood;
        Mission(wood);
        Ball("RedBall", l, "RedBall");
        Ball("BlueBall", l, "BlueBall");
        // The drawn ball is tagged "Drawn", and BallPlus is tagged "Ball+".
        Ball("DrawnBall", l, "Drawn");
        Ball("BallPlus", l, "Ball+");
        // The scene's own goal for a level without a SetMission mission: touch (1, 13, ...), rotate (5, 8, ...), enter (3, 9, ...).
        var goal = Item("Goal", l);
        Col<BoxCollider2D>(goal, true);
        goal.AddComponent<Rigidbody2D>();
        if (SetMissionLevels.Contains(level)) Mission(goal);
        else Mission(goal, new[] { MissonCon.MissionType.Enter, MissonCon.MissionType.Cham, MissonCon.MissionType.Xoay }[level % 3], "Ball");
        var spike = Item("Spike", l);
        Col<BoxCollider2D>(spike, true);
        // The spike has a Null mission against Ball, and the trap below has a NotWin mission
        // against Ball.
        Mission(spike, MissonCon.MissionType.Null, "Ball");
        var trap = Item("Trap", l);
        Col<BoxCollider2D>(trap, true);
        Mission(trap, MissonCon.MissionType.NotWin, "Ball");

        var eat = Ball("EatBall", l, "Ball");
        for (int i = 1; i <= 3; i++) Col<CircleCollider2D>(Item("Coin" + i, l, "Coin"), true);
        // _countWin is 3, the same as the number of trigger coins tagged Coin made just above.
        eat.AddComponent<EatCoin>()._countWin = 3;
        var change = Item("ChangeZone", l);
        Col<BoxCollider2D>(change, true);
        var cb = change.AddComponent<ChangeBall>();
        cb._other = new[] { "Ball" };
        cb._color = new Color(1, 0, 0);
        // Contact with a "Ball" inside this trigger carries the colour (1, 0, 0) and the tag
        // "RedBall".
        cb._changeTag = "RedBall";
        var drop = Item("Dropper", l).AddComponent<InstanteBall>();
        drop._ball = Ball("DropBall", _prefabs, "Ball");
        // The dropper gets the DropBall template from Prefabs, a count of 3 and a text child.
        drop._numBall = 3;
        drop._txt = Txt("txtDrop", drop.transform);
        var spring = Item("Spring", l);
        Col<BoxCollider2D>(spring);
        spring.AddComponent<SpringPush>()._body = Go("Body", spring.transform).transform;
        var spring2 = Item("Spring2", l);
        Col<BoxCollider2D>(spring2);
        // Spring and Spring2 each have a solid collider and a Body child. One is driven by
        // SpringPush, the other by Test.
        spring2.AddComponent<Test>()._body = Go("Body", spring2.transform).transform;
        var water = Item("Water", l, "Water");
        Col<BoxCollider2D>(water, true);
        // The wave starts as an inactive child of the water. Its RawImage uv.x is what Show
        // prints.
        var wave = Go("Wave", water.transform, false);
        wave.AddComponent<RawImage>();
        wave.AddComponent<WaveWater>()._speed = 0.5f;
        water.AddComponent<underWater>()._wave = wave;
        var noDraw = Wall("NoDraw", l, "UnDrawn");
        // NoDraw is moved away from the row to (60, 35) after Item has placed it, and its collider
        // grows to 20 by 20.
        noDraw.transform.localPosition = new Vector3(60, 35, 0);
        noDraw.GetComponent<BoxCollider2D>().size = new Vector2(20, 20);
        Wall("Wall", l);

        var one = new Vector3(1, 1, 1);
        // Each set is at x 0, 3, 6 or 9 relative to its instancer, with unit scale.
        InstanteObj.Objset At(float x) => new InstanteObj.Objset { _objPos = new Vector3(x, 0, 0), _objScale = one };
        var io = Item("Objects", l).AddComponent<InstanteObj>();
        io._ball = Ball("ObjBall", _prefabs, "Ball");
        io._unDrawn = Wall("ObjUnDrawn", _prefabs, "UnDrawn");
        io._wall = Wall("ObjWall", _prefabs);
        io._wallColor = Wall("ObjWallColor", _prefabs);
        io._ballSet = new List<InstanteObj.Objset> { At(0) };
        io._unDrawnSet = new List<InstanteObj.Objset> { At(3) };
        io._wallSet = new List<InstanteObj.Objset> { At(6) };
        // The coloured walls use the Objs type, which also carries a colour, here (0, 0, 1).
        io._wallColorSet = new List<InstanteObj.Objs> { new InstanteObj.Objs { _objPos = new Vector3(9, 0, 0), _objScale = one, color = new Color(0, 0, 1) } };
        var li = Item("Instances", l).AddComponent<LevelInstance>();
        // LevelInstance takes templates from Prefabs with positions at 0, 3, 6 and 9 and unit
        // scale.
        li._bb = Ball("BB", _prefabs, "Ball");
        li._whereBB = new Vector3(0, 0, 0);
        li._scaleBB = one;
        li._ball = Ball("LiBall", _prefabs, "Ball");
        li._ballset = new List<LevelInstance.Ball> { new LevelInstance.Ball { _ballPos = new Vector3(3, 0, 0), _ballScale = one } };
        li._wall = Wall("LiWall", _prefabs);
        li._Wallset = new List<LevelInstance.Wall> { new LevelInstance.Wall { _wallPos = new Vector3(6, 0, 0), _wallScale = one } };
        li._unDrawn = Wall("LiUnDrawn", _prefabs, "UnDrawn");
        li._unDrawnSet = new List<LevelInstance.UnDrawn> { new LevelInstance.UnDrawn { _unDrawnPos = new Vector3(9, 0, 0), _unDrawnScale = one } };
    }
}
