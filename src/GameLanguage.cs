/*
 * Looks up display texts in a fixed table through the shared gameTexts instance. A key not in the
 * table comes back as itself.
 */
using System.Collections.Generic;

public class GameLanguage
{
    public static GameLanguage gameTexts = new GameLanguage();
    private Dictionary<string, string> _texts = new Dictionary<string, string>
    {
        { "Select", "Select" }, { "Level", "Level" }, { "x50Coin", "x50% Coin" },
        { "Coins", "Coins" }, { "Pen", "Pen" }, { "Buy", "Buy" }
    };

    public string getText(string key)
    {
        string s;
        return _texts.TryGetValue(key, out s) ? s : key;
    }
}
