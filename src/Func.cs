/*
 * Keeps one persistent Func across scenes. Awake stores the first instance in _instance, keeps it
 * through scene loads and destroys any later copy. Coin, IsMute, RemoveAds, IsRate and Numrate go
 * to PlayerPrefs on every get and set, while the other properties live only in memory. Best times
 * are stored per level under "TimeBest" plus the level number. The sound helpers play through the
 * one AudioSource and stay silent when IsMute is 1.
 */
using UnityEngine;

public class Func : MonoBehaviour
{
    public static Func _instance;
    public AudioSource _sound;
    public AudioClip _clipButton, _clipStar;
    public Sprite[] _ResourceTex;
    public Sprite[] _tex;

    public int Coin { get { return PlayerPrefs.GetInt("Coin"); } set { PlayerPrefs.SetInt("Coin", value); } }
    public int IsMute { get { return PlayerPrefs.GetInt("IsMute"); } set { PlayerPrefs.SetInt("IsMute", value); } }
    /// <summary>
    /// Stored under the key "ADS", not under the property's name.
    /// </summary>
    public int RemoveAds { get { return PlayerPrefs.GetInt("ADS"); } set { PlayerPrefs.SetInt("ADS", value); } }
    public int IsRate { get { return PlayerPrefs.GetInt("IsRate"); } set { PlayerPrefs.SetInt("IsRate", value); } }
    public int Numrate { get { return PlayerPrefs.GetInt("Numrate"); } set { PlayerPrefs.SetInt("Numrate", value); } }
    public int LevelSelect { get; set; }
    public int NumStage { get; set; }
    public int RectX { get; set; }
    public int RectY { get; set; }
    public int CountLine { get; set; }
    public int CoinAfterGame { get; set; }
    public bool IsWin { get; set; }
    public bool StartCountRate { get; set; }
    public string NowPnlShow { get; set; } = "";
    public float Time { get; set; }

    void Awake()
    {
        if (_instance)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);
        // The array is sized to match _ResourceTex, or zero when that is null, and its entries
        // start null.
        _tex = new Sprite[_ResourceTex == null ? 0 : _ResourceTex.Length];
    }

    public float _getTimeTheBest(int level)
    {
        // For a level with no saved time this gives 0, the PlayerPrefs default.
        return PlayerPrefs.GetFloat("TimeBest" + level);
    }

    public void _setTimeTheBest(float time, int level)
    {
        PlayerPrefs.SetFloat("TimeBest" + level, time);
    }

    public void _buttonSound()
    {
        if (IsMute != 1)
        {
            _sound.PlayOneShot(_clipButton);
        }
    }

    public void _StarSound()
    {
        if (IsMute != 1)
        {
            _sound.PlayOneShot(_clipStar);
        }
    }

    public void _onOffSound()
    {
        // Only a stored value of exactly 1 mutes the source; any other value unmutes it.
        _sound.mute = IsMute == 1;
    }

    public void _giamAm(float volume)
    {
        _sound.volume = volume;
    }
}
