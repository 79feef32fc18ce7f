using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.Events;

public class pnlWinCTL : MonoBehaviour
{
    public GameObject _line, _txtTime, _star1, _star2, _star3;

    public UILabel _coinAFterGame, x50;
    public MiniCam _min;
    public SetStar _wwin;

    public GameObject _nextButton;
    public GameObject _pnlRate;
    int _coin;
    public static Queue<Action> ExecuteOnMainThread = new Queue<Action>();
    void Awake()
    {
        if (Func._instance.LevelSelect >= 59)
        {
            _nextButton.SetActive(false);
        }
    }
    bool _startCount = false;
    void Start()
    {
        StopAllCoroutines();
        _pnlRateActive();
        x50.text = GameLanguage.gameTexts.getText("x50Coin");
        Time.timeScale = 0;
        _min._minCamHide();
        _line.GetComponent<LinePhysics>().enabled = false;
        _showTime(_txtTime.GetComponent<UILabel>());
        PlayerPrefs.SetInt("Level" + (Func._instance.LevelSelect + 1), 1);
        if (GamePlayManager._setStar == 1)
        {
            _star1.SetActive(true);
        }
        else if (GamePlayManager._setStar == 2)
        {
            _star1.SetActive(true);

        }
        else if (GamePlayManager._setStar == 3)
        {
            _star1.SetActive(true);
        }
        if (GamePlayManager._setStar > PlayerPrefs.GetInt("Level" + Func._instance.LevelSelect + "Star"))
        {
            Func._instance.CoinAfterGame = (GamePlayManager._setStar - PlayerPrefs.GetInt("Level" + Func._instance.LevelSelect + "Star")) * 10;
            PlayerPrefs.SetInt("Level" + Func._instance.LevelSelect + "Star", GamePlayManager._setStar);
        }
        else
        {
            x50.transform.parent.gameObject.SetActive(false);
            Func._instance.CoinAfterGame = 0;
         
        }


        _coinAFterGame.text = Func._instance.CoinAfterGame.ToString();
        Func._instance.Coin += Func._instance.CoinAfterGame;

        if (Func._instance._getTimeTheBest(Func._instance.LevelSelect) != 0 && Func._instance._getTimeTheBest(Func._instance.LevelSelect) > Func._instance.Time)
        {
            Func._instance._setTimeTheBest(Func._instance.Time, Func._instance.LevelSelect);
        }
        if (Func._instance._getTimeTheBest(Func._instance.LevelSelect) == 0)
        {
            Func._instance._setTimeTheBest(Func._instance.Time, Func._instance.LevelSelect);
        }
    }

    public void _setStar2()
    {
        if (GamePlayManager._setStar == 2 || GamePlayManager._setStar == 3)
        {
            _star2.SetActive(true);
            Func._instance._StarSound();
        }
    }
    public void _setStar3()
    {
        if (GamePlayManager._setStar == 3)
        {
            _star3.SetActive(true);
            Func._instance._StarSound();
        }
    }
    public void _soundEndStar3()
    {
        Func._instance._StarSound();
    }
    void _showTxt(Text txt)
    {
        txt.text = Func._instance.CountLine.ToString();
    }
    void _showTime(UILabel txt)
    {
        txt.text = Func._instance.Time.ToString("0.#");
    }

    public void x2Coin()
    {
        Func._instance._buttonSound();
        UnityEvent adEvent = new UnityEvent();
        adEvent.AddListener(callprocesscongtien);
        ShowAdmob.Instance.ShowAd(adEvent);
    }

    public void callprocesscongtien()
    {
        ExecuteOnMainThread.Enqueue(() =>
        {
            _coin = Func._instance.CoinAfterGame;
            Func._instance.CoinAfterGame += (_coin / 2);
            _coinAFterGame.text = Func._instance.CoinAfterGame.ToString();
            Func._instance.Coin += (_coin / 2);
            Func._instance._buttonSound();
            x50.transform.parent.gameObject.SetActive(false);
        });
        
    }

    public void _share()
    {
        Func._instance._buttonSound();
        NativeShare nativeShareObj = GameObject.FindObjectOfType<NativeShare>();
        if (nativeShareObj != null)
            nativeShareObj.ShareScreenshotWithText("Congratulations ! Brain Lines Physics the new level of success.");
    }

    void Update()
    {
        while (ExecuteOnMainThread.Count > 0)
        {
            ExecuteOnMainThread.Dequeue()();
        }
    }

    void _pnlRateActive()
    {
        if (Func._instance.IsRate == 0)
        {
            Func._instance.Numrate++;

            if ((Func._instance.Numrate == 3  && !Func._instance.StartCountRate) || Func._instance.Numrate == 5)
            {
                Func._instance.Numrate = 0;
                _pnlRate.SetActive(true);
            }
        }
    }
    public void _never()
    {
        Func._instance.IsRate = 1;
        _pnlRate.SetActive(false);
    }
    public void _later()
    {
        Func._instance.StartCountRate = true;
        _pnlRate.SetActive(false);
    }

    public void _rateNow()
    {
#if UNITY_ANDROID
        Application.OpenURL("");
#elif UNITY_IOS
        Application.OpenURL("");
#endif
        Func._instance._buttonSound();
        Func._instance.Coin += 100;
        Func._instance.IsRate = 1;
        _pnlRate.SetActive(false);
    }
}
