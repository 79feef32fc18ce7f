/*
 * Drives the in-game overlays: an ads offer, a hint reached through a rewarded ad, and the store.
 * Opening a panel pauses time, disables LinePhysics on _Line, shows the backdrop and slides the
 * panel in with its TweenPosition, and closing undoes these steps. Func._instance.NowPnlShow
 * records the open panel so Escape and _closOutside close the right one. On close, timeScale goes
 * back to 1 only when Func._instance.CountLine is nonzero; otherwise it stays 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class pnlCTL : MonoBehaviour
{

    public GameObject _pnlADs, _pnlBG, _pnlHint, _Line, _pnlStore, _LineHint, _btnX2Coin;

    /// <summary>
    /// _isWatchingLink becomes true once callprocesshint has run and stays true for the life of
    /// this component.
    /// </summary>
    bool _isWatchingADs, _isWatchingLink;
    /// <summary>
    /// Escape closes the panel named by NowPnlShow; when none is open it loads the StageManager
    /// scene through AutoFade.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Func._instance.NowPnlShow == "Ads")
            {
                _pnlBG.SetActive(false);
                TweenPosition adsTween = _pnlADs.GetComponent<TweenPosition>();
                adsTween.ResetToBeginning();
                // CountLine 0 keeps the game paused after closing; any other count resumes time at
                // normal speed.
                if (Func._instance.CountLine == 0)
                {
                    Time.timeScale = 0;
                }
                else
                {
                    Time.timeScale = 1;
                }
                Func._instance.NowPnlShow = string.Empty;
            }
            else if (Func._instance.NowPnlShow == "Hint")
            {
                _pnlBG.SetActive(false);
                TweenPosition hintTween = _pnlHint.GetComponent<TweenPosition>();
                hintTween.ResetToBeginning();
                TweenPosition lineHintTween = _LineHint.GetComponent<TweenPosition>();
                lineHintTween.ResetToBeginning();
                if (Func._instance.CountLine == 0)
                {
                    Time.timeScale = 0;
                }
                else
                {
                    Time.timeScale = 1;
                }
                Func._instance.NowPnlShow = string.Empty;
            }
            else if (Func._instance.NowPnlShow == "Shop")
            {
                _pnlBG.SetActive(false);
                TweenPosition storeTween = _pnlStore.GetComponent<TweenPosition>();
                storeTween.ResetToBeginning();
                if (Func._instance.CountLine == 0)
                {
                    Time.timeScale = 0;
                }
                else
                {
                    Time.timeScale = 1;
                }
                Func._instance.NowPnlShow = string.Empty;
            }
            else
            {
				AutoFade.LoadLevel("StageManager",0.25f,0,Color.clear);
            }
            // LinePhysics is re-enabled and the click sound plays on every Escape, the scene-load
            // branch included.
            _Line.GetComponent<LinePhysics>().enabled = true;
            Func._instance._buttonSound();
        }
    }
    /// <summary>
    /// Before a rewarded ad has been watched, slides the ads panel up from y -732 to the centre.
    /// After one has been watched, the ads panel is skipped and the hint opens directly. Both
    /// branches pause time and block line drawing.
    /// </summary>
    public void _showPnlAds()
    {
        TweenPosition adsTween = _pnlADs.GetComponent<TweenPosition>();

        if (!_isWatchingLink)
        {
            _Line.GetComponent<LinePhysics>().enabled = false;
            Func._instance.NowPnlShow = "Ads";
            Time.timeScale = 0;
            _pnlBG.SetActive(true);

            _pnlADs.transform.localPosition = new Vector3(0, -732);

            adsTween.ResetToBeginning();
            adsTween.from = new Vector3(0, -732);
            adsTween.to = Vector3.zero;
            adsTween.enabled = true;
        }
        else
        {
            _Line.GetComponent<LinePhysics>().enabled = false;
            Time.timeScale = 0;
            _pnlBG.SetActive(true);

            adsTween.ResetToBeginning();
            callshowdialoghints();
        }
        Func._instance._buttonSound();
    }
    /// <summary>
    /// While _isWatchingADs is false, slides the hint panel in from x 1529, records Hint and starts
    /// the hint line tween. It also resets the ads tween so that panel returns to its start
    /// position.
    /// </summary>
    void callshowdialoghints()
    {
        TweenPosition hintTween = _pnlHint.GetComponent<TweenPosition>();
        TweenPosition adsTween = _pnlADs.GetComponent<TweenPosition>();
        TweenPosition lineHintTween = _LineHint.GetComponent<TweenPosition>();

        if (!_isWatchingADs)
        {
            hintTween.ResetToBeginning();
            hintTween.enabled = true;
            hintTween.from = new Vector3(1529, 0);
            hintTween.to = Vector3.zero;
            Func._instance.NowPnlShow = "Hint";
            adsTween.ResetToBeginning();
            _LineHint.SetActive(true);
            lineHintTween.enabled = true;
        }
    }
    /// <summary>
    /// Same restore steps as the Escape branch for Ads, reached from the panel's close button.
    /// </summary>
    public void _closePnlAds()
    {
        Func._instance._buttonSound();
        _pnlBG.SetActive(false);
        TweenPosition adsTween = _pnlADs.GetComponent<TweenPosition>();
        adsTween.ResetToBeginning();
        Func._instance.NowPnlShow = string.Empty;
        _Line.GetComponent<LinePhysics>().enabled = true;
        if (Func._instance.CountLine == 0)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    /// <summary>
    /// Shows a rewarded ad. callprocesshint runs only when ShowAdmob invokes adEvent, so if that
    /// never happens the hint stays hidden.
    /// </summary>
    public void _yesAds()
    {
        Func._instance._buttonSound();
        UnityEvent adEvent = new UnityEvent();
        adEvent.AddListener(callprocesshint);
        ShowAdmob.Instance.ShowAd(adEvent);
    }
    /// <summary>
    /// Sets _isWatchingLink first so later _showPnlAds calls go straight to the hint, then opens
    /// the hint as callshowdialoghints does. It does not touch timeScale, which stays at the 0 set
    /// when the ads panel opened.
    /// </summary>
    public void callprocesshint()
    {
        _isWatchingLink = true;
        TweenPosition hintTween = _pnlHint.GetComponent<TweenPosition>();
        TweenPosition adsTween = _pnlADs.GetComponent<TweenPosition>();
        TweenPosition lineHintTween = _LineHint.GetComponent<TweenPosition>();

        if (!_isWatchingADs)
        {
            hintTween.ResetToBeginning();
            hintTween.enabled = true;
            hintTween.from = new Vector3(1529, 0);
            hintTween.to = Vector3.zero;
            Func._instance.NowPnlShow = "Hint";
            adsTween.ResetToBeginning();
            _LineHint.SetActive(true);
            lineHintTween.enabled = true;
        }
    }
    /// <summary>
    /// Closes the hint and its line tween, then restores time by the CountLine rule.
    /// </summary>
    public void _closeHint()
    {
        _pnlBG.SetActive(false);
        TweenPosition hintTween = _pnlHint.GetComponent<TweenPosition>();
        hintTween.ResetToBeginning();
        _Line.GetComponent<LinePhysics>().enabled = true;

        TweenPosition lineHintTween = _LineHint.GetComponent<TweenPosition>();
        lineHintTween.ResetToBeginning();
        Func._instance.NowPnlShow = string.Empty;
        if (Func._instance.CountLine == 0)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
        Func._instance._buttonSound();
    }

    /// <summary>
    /// Resets only the tween of the panel NowPnlShow names, then clears it. With no panel recorded
    /// it still hides the backdrop, restores time and re-enables line drawing.
    /// </summary>
    public void _closOutside()
    {
        _pnlBG.SetActive(false);
        TweenPosition hintTween = _pnlHint.GetComponent<TweenPosition>();
        TweenPosition adsTween = _pnlADs.GetComponent<TweenPosition>();
        TweenPosition storeTween = _pnlStore.GetComponent<TweenPosition>();
        if (Func._instance.CountLine == 0)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
        if (Func._instance.NowPnlShow == "Ads")
        {
            adsTween.ResetToBeginning();
        }
        else if (Func._instance.NowPnlShow == "Hint")
        {
            hintTween.ResetToBeginning();
            TweenPosition lineHintTween = _LineHint.GetComponent<TweenPosition>();
            lineHintTween.ResetToBeginning();
        }
        else if (Func._instance.NowPnlShow == "Shop")
        {
            storeTween.ResetToBeginning();
        }
        Func._instance.NowPnlShow = string.Empty;
        _Line.GetComponent<LinePhysics>().enabled = true;

        Func._instance._buttonSound();
    }

    #region Shop
    /// <summary>
    /// Slides the store up from y -773 to the centre, records Shop and pauses time.
    /// </summary>
    public void _showPnlStore()
    {
        _pnlBG.SetActive(true);
        TweenPosition storeTween = _pnlStore.GetComponent<TweenPosition>();
        storeTween.enabled = true;
        storeTween.ResetToBeginning();
        storeTween.from = new Vector3(0, -773, 0);
        storeTween.to = Vector3.zero;
        Func._instance.NowPnlShow = "Shop";
        _Line.GetComponent<LinePhysics>().enabled = false;
        Time.timeScale = 0;
        Func._instance._buttonSound();
    }
    /// <summary>
    /// Store counterpart of _closePnlAds.
    /// </summary>
    public void _closePnlStore()
    {
        _pnlBG.SetActive(false);
        TweenPosition storeTween = _pnlStore.GetComponent<TweenPosition>();
        storeTween.ResetToBeginning();
        Func._instance.NowPnlShow = string.Empty;
        _Line.GetComponent<LinePhysics>().enabled = true;
        if (Func._instance.CountLine == 0)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
        Func._instance._buttonSound();
    }
    #endregion
}
