// The host's command loop: what Unity's player and its input would do, driven by typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static void Main()
    {
        Start(Environment.GetEnvironmentVariable("PREFS") ?? System.IO.Path.Combine(AppContext.BaseDirectory, "prefs.txt"));
        string line;
        while ((line = Console.ReadLine()) != null) Command(line);
    }

    /// <summary>Registers the scenes and opens the home screen, saving values in the given file.</summary>
    public static void Start(string prefs)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        PlayerPrefs.FilePath = prefs;
        Scenes.Register();
        SceneManager.LoadScene("Play");
        Frame();
    }

    /// <summary>Runs one typed command, then one frame unless the command ran its own.</summary>
    public static void Command(string line)
    {
        var a = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
        if (a.Length == 0 || a[0].StartsWith("#")) return;
        bool ran = false;
        try { ran = Run(a); }
        catch (Exception e) { Say("error: " + (e.InnerException ?? e).Message); }
        if (!ran) Frame();
    }

    static void Say(string s) => Console.WriteLine("> " + s);

    static void Frame()
    {
        try { Engine.Frame(); }
        catch (Exception e) { Say("error in frame: " + e.Message); }
    }

    // Runs a command; true when it ran its own frames (or sets nothing off).
    static bool Run(string[] a)
    {
        switch (a[0])
        {
            case "scene":
                if (!Scenes.All.ContainsKey(a[1])) throw new Exception("no scene " + a[1]);
                SceneManager.LoadScene(a[1]);
                return false;
            case "wait":
                int n = (int)Math.Round(float.Parse(a[1]) * 60);
                for (int i = 0; i < n; i++) Frame();
                Say("waited " + a[1] + " s");
                return true;
            case "click":
            case "send":
                Call(a[0], a[1], a[2]);
                return false;
            case "key":
                var k = Enum.Parse<KeyCode>(a[1], true);
                Input.SetKey(k, true);
                Frame();
                Input.SetKey(k, false);
                Say("key " + k);
                return true;
            case "drag":
                Drag(a.Skip(1).Select(float.Parse).ToArray());
                return true;
            case "touch":
            case "stay":
            case "leave":
            case "hit":
            case "unhit":
                Say(string.Join(" ", a) + (Engine.Contact(a[0], Need(a[1]), Need(a[2])) ? "" : ": not both active"));
                return false;
            case "show":
                Show(a.Length > 1 ? a[1] : null);
                return true;
        }
        Say("unknown command " + a[0]);
        return true;
    }

    // A name, or a path "A/B/C" ending at the object, optionally "#n" for the n-th match; active objects first.
    public static GameObject Find(string name)
    {
        int n = 1, h = name.LastIndexOf('#');
        if (h > 0 && int.TryParse(name.Substring(h + 1), out n)) name = name.Substring(0, h);
        else n = 1;
        var parts = name.Split('/');
        bool Match(Transform t)
        {
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.name != parts[i]) return false;
            return true;
        }
        return Engine.Objects.Where(g => Match(g.transform)).OrderBy(g => g.activeInHierarchy ? 0 : 1).Skip(n - 1).FirstOrDefault();
    }

    static GameObject Need(string name) => Find(name) ?? throw new Exception("no object " + name);

    // click: a tap, refused on an inactive object, a switched-off collider or a button that is not interactable.
    // send: the call alone. The target is the scene's wiring for the button, else the object's own components.
    static void Call(string verb, string name, string method)
    {
        var g = Need(name);
        if (verb == "click")
        {
            string why = !g.activeInHierarchy ? "inactive"
                : g.GetComponent<BoxCollider>() is BoxCollider b && !b.enabled || g.GetComponent<Collider2D>() is Collider2D c && !c.enabled ? "collider off"
                : g.GetComponent<Button>() is Button u && !u.interactable ? "not interactable" : null;
            if (why != null) { Say($"click {name}: refused ({why})"); return; }
        }
        if (method == "onClick" && g.GetComponent<Button>() is Button btn)
        {
            btn.onClick.Invoke();
            Say($"{verb} {name} onClick");
            return;
        }
        var to = Scenes.Wires.TryGetValue(g, out var w) && w.method == method ? w.target.gameObject : g;
        Say($"{verb} {name} {method}");
        to.SendMessage(method);
    }

    // Mouse down at the first point, through the others over 5 frames each, up one frame after the last.
    // Where the scene holds the game's ScrollRect, Unity's UI ScrollRect would move its panel with the finger
    // and its event triggers would call _startDrag and _endDrag: the host does both.
    static void Drag(float[] v)
    {
        Vector3 P(int i) => new Vector3(v[2 * i], v[2 * i + 1], 0);
        var list = Engine.Objects.Select(g => g.GetComponent<ScrollRect>()).FirstOrDefault(r => r && r.isActiveAndEnabled);
        Input.mousePosition = P(0);
        Input.SetMouseButton(0, true);
        if (list) list.gameObject.SendMessage("_startDrag");
        Frame();
        for (int i = 1; i < v.Length / 2; i++)
            for (int s = 1; s <= 5; s++)
            {
                var to = Vector3.Lerp(P(i - 1), P(i), s / 5f);
                if (list) list._panel.anchoredPosition += new Vector2(to.x - Input.mousePosition.x, 0);
                Input.mousePosition = to;
                Frame();
            }
        Input.SetMouseButton(0, false);
        if (list) list.gameObject.SendMessage("_endDrag");
        Frame();
        Say("drag " + string.Join(" ", v));
    }

    static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

    // The active objects (under the named one, if given) with texts, sprites and states, then Func's values.
    static void Show(string under)
    {
        foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            var p = Path(g.transform);
            if (under != null && !("/" + p + "/").Contains("/" + under + "/")) continue;
            var s = new StringBuilder(p);
            if (g.tag != "Untagged") s.Append(" #" + g.tag);
            if (g.GetComponent<UILabel>() is UILabel l) s.Append($" \"{l.text}\"");
            if (g.GetComponent<Text>() is Text x) s.Append($" \"{x.text}\"");
            if (g.GetComponent<UISprite>() is UISprite sp && !string.IsNullOrEmpty(sp.spriteName)) s.Append(" sprite=" + sp.spriteName);
            if (g.GetComponent<UI2DSprite>() is UI2DSprite ui) s.Append(" img=" + (ui.sprite2D ? ui.sprite2D.name : "-"));
            if (g.GetComponent<Button>() is Button bu && !bu.interactable) s.Append(" not-interactable");
            if (g.GetComponent<btnPen>() is btnPen pen) s.Append($" pen{pen._numPen} price={pen._gia}");
            if (g.GetComponent<SpriteRenderer>() is SpriteRenderer sr && !sr.color.Equals(Color.white)) s.Append(" color=" + sr.color);
            if (g.GetComponent<LineRenderer>() is LineRenderer lr) s.Append(" points=" + lr.positionCount);
            if (g.GetComponent<Rigidbody2D>() is Rigidbody2D rb) s.Append(" body" + (rb.totalForce != Vector2.zero ? " force=" + rb.totalForce : ""));
            if (g.GetComponent<RawImage>() is RawImage ri) s.Append(" uv.x=" + ri.uvRect.x.ToString("0.###"));
            if (g.GetComponent<UITweener>() || g.GetComponent<UIScrollView>() || g.GetComponent<ScrollRect>()) s.Append(" at " + g.transform.localPosition);
            if (g.transform.localScale != Vector3.one) s.Append(" scale=" + g.transform.localScale);
            foreach (var b in g.GetComponentsInChildren<Behaviour>(true).Where(b => b.gameObject == g && !b.enabled)) s.Append(" off:" + b.GetType().Name);
            Console.WriteLine(s);
        }
        var f = Func._instance;
        if (f) Console.WriteLine($"Func: Coin={f.Coin} IsMute={f.IsMute} RemoveAds={f.RemoveAds} IsRate={f.IsRate} Numrate={f.Numrate} " +
            $"LevelSelect={f.LevelSelect} NumStage={f.NumStage} CountLine={f.CountLine} Time={f.Time:0.##} Best={f._getTimeTheBest(f.LevelSelect):0.##} " +
            $"IsWin={f.IsWin} Stars={GamePlayManager._setStar} CoinAfterGame={f.CoinAfterGame} NowPnlShow=\"{f.NowPnlShow}\" " +
            $"StartCountRate={f.StartCountRate} timeScale={Time.timeScale} adsRemoved={GlobalVariable.isremoveads}");
    }
}
