/*
 * Runs a shop screen with a coin tab, a pen tab, four in-app coin packs and a generated list of
 * pen buttons. Start builds the pen buttons, fills localized captions and shows the coin total
 * from Func._instance. Each buy method passes PurchaseInappHandler a product index and a
 * UnityEvent. The event's listener credits the matching pack, refreshes the coin labels and
 * replays a floating amount tween.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using UnityEngine.Events;

public class ShopCTL : MonoBehaviour
{
    /// <summary>
    /// Container whose children are the shop panels; the tab methods pick one by its GameObject
    /// name.
    /// </summary>
    public GameObject _allPnlInShop;
    /// <summary>
    /// Index 0 is the coin tab and index 1 the pen tab; child 0 holds the background UISprite and
    /// child 1 the caption UILabel.
    /// </summary>
    public GameObject[] btnAllInShop;
    public GameObject[] _btnBuyCoin;
    public GameObject _animCoin;
    public UILabel _txtCoin2;
    public UILabel _txtCoin1;
    public GameObject _penAvc;
    public GameObject ParentPen;
    public List<_Penimg> _buttonPenList;

    [System.Serializable]
    public class _Penimg
    {
        public int _numImg;
        public bool _isBuy;
    }

    void Start()
    {
        InstancePen();
		_text();
        _txtCoin2.text = Func._instance.Coin.ToString();
    }

	public void _text()
	{
		btnAllInShop[0].transform.GetChild(1).GetComponent<UILabel>().text = GameLanguage.gameTexts.getText("Coins");
		btnAllInShop[1].transform.GetChild(1).GetComponent<UILabel>().text = GameLanguage.gameTexts.getText("Pen");

		for (int i = 0; i < _btnBuyCoin.Length; i++)
		{
			_btnBuyCoin[i].transform.GetChild(1).GetComponent <UILabel>().text = GameLanguage.gameTexts.getText("Buy");
		}
	}

    /// <summary>
    /// Activates only the child named pnlPen and deactivates every other one; if no child has that
    /// name, all panels end up hidden.
    /// </summary>
    public void _pen()
    {
        for (int i = 0; i < _allPnlInShop.transform.childCount; i++)
        {
            if (_allPnlInShop.transform.GetChild(i).name != "pnlPen")
            {
                _allPnlInShop.transform.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                _allPnlInShop.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
        for (int i = 0; i < btnAllInShop.Length; i++)
        {
            // Index 1 gets btnChange2 on every pass and the check below skips it, so the pen tab
            // ends highlighted and every other tab shows btnSelect.
            btnAllInShop[1].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange2";
            if (i != 1)
            {
                btnAllInShop[i].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnSelect";
            }
        }
        Func._instance._buttonSound();
    }
    /// <summary>
    /// Mirror of _pen for the pnlCoin panel and tab index 0.
    /// </summary>
    public void _coin()
    {
        for (int i = 0; i < _allPnlInShop.transform.childCount; i++)
        {
            if (_allPnlInShop.transform.GetChild(i).name != "pnlCoin")
            {
                _allPnlInShop.transform.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                _allPnlInShop.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
        for (int i = 0; i < btnAllInShop.Length; i++)
        {
            btnAllInShop[0].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange2";
            if (i != 0)
            {
                btnAllInShop[i].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnSelect";
            }
        }
        Func._instance._buttonSound();
    }

    /// <summary>
    /// Resets every coin-pack button background to btnSelect, undoing the btnChange mark set after
    /// a purchase.
    /// </summary>
    public void _changeBGBtn()
    {
        for (int i = 0; i < _btnBuyCoin.Length; i++)
        {
            _btnBuyCoin[i].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnSelect";
        }
    }
    /// <summary>
    /// Starts the purchase of product index 0. Coins are credited only when the handler invokes
    /// purchaseEvent, which calls initcongtien1. Products 1 to 3 follow the same pattern below.
    /// </summary>
    public void _congTien1()
    {
        Func._instance._buttonSound();
        UnityEvent purchaseEvent = new UnityEvent();
        purchaseEvent.AddListener(initcongtien1);
        PurchaseInappHandler.mInstance.Purchase(purchaseEvent, 0);
    }
    /// <summary>
    /// Credits the first pack: a balance of 1200 becomes 1700 and the floating label shows 500. The
    /// tween is reset before it is enabled so a repeat purchase replays it from the start.
    /// </summary>
    public void initcongtien1()
    {
        Func._instance.Coin += 500;
        _txtCoin2.text = Func._instance.Coin.ToString();
        if (_txtCoin1 != null)
            _txtCoin1.text = Func._instance.Coin.ToString();
        _animCoin.SetActive(true);
        _animCoin.GetComponent<UILabel>().text = "500";
        _animCoin.GetComponent<TweenPosition>().ResetToBeginning();
        _animCoin.GetComponent<TweenPosition>().enabled = true;
        _btnBuyCoin[0].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange";

    }
    public void _congTien2()
    {
        Func._instance._buttonSound();
        UnityEvent purchaseEvent = new UnityEvent();
        purchaseEvent.AddListener(initcongtien2);
        PurchaseInappHandler.mInstance.Purchase(purchaseEvent, 1);
    }
    /// <summary>
    /// Packs map product index to coins as 0 to 500, 1 to 2000, 2 to 5500 and 3 to 10000; each
    /// marks its own _btnBuyCoin entry with btnChange.
    /// </summary>
    public void initcongtien2()
    {
        Func._instance.Coin += 2000;
        _txtCoin2.text = Func._instance.Coin.ToString();
        if (_txtCoin1 != null)
            _txtCoin1.text = Func._instance.Coin.ToString();
        _animCoin.SetActive(true);
        _animCoin.GetComponent<UILabel>().text = "2000";
        _animCoin.GetComponent<TweenPosition>().ResetToBeginning();
        _animCoin.GetComponent<TweenPosition>().enabled = true;
        _btnBuyCoin[1].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange";
    }
    public void _congTien3()
    {
        Func._instance._buttonSound();
        UnityEvent purchaseEvent = new UnityEvent();
        purchaseEvent.AddListener(initcongtien3);
        PurchaseInappHandler.mInstance.Purchase(purchaseEvent, 2);
    }
    public void initcongtien3()
    {
        Func._instance.Coin += 5500;
        _txtCoin2.text = Func._instance.Coin.ToString();
        if (_txtCoin1 != null)
            _txtCoin1.text = Func._instance.Coin.ToString();
        _animCoin.SetActive(true);
        _animCoin.GetComponent<UILabel>().text = "5500";
        _animCoin.GetComponent<TweenPosition>().ResetToBeginning();
        _animCoin.GetComponent<TweenPosition>().enabled = true;
        _btnBuyCoin[2].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange";
    }
    public void _congTien4()
    {
        Func._instance._buttonSound();
        UnityEvent purchaseEvent = new UnityEvent();
        purchaseEvent.AddListener(initcongtien4);
        PurchaseInappHandler.mInstance.Purchase(purchaseEvent, 3);
    }
    public void initcongtien4()
    {
        Func._instance.Coin += 10000;
        _txtCoin2.text = Func._instance.Coin.ToString();
        if (_txtCoin1 != null)
            _txtCoin1.text = Func._instance.Coin.ToString();
        _animCoin.SetActive(true);
        _animCoin.GetComponent<UILabel>().text = "10000";
        _animCoin.GetComponent<TweenPosition>().ResetToBeginning();
        _animCoin.GetComponent<TweenPosition>().enabled = true;
        _btnBuyCoin[3].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange";
    }
    public void _finishAnim()
    {
        _animCoin.SetActive(false);
    }

    /// <summary>
    /// Creates one pen button under ParentPen for each _buttonPenList entry and gives it the
    /// entry's list index as _numPen.
    /// </summary>
    void InstancePen()
    {
        foreach (_Penimg thePen in _buttonPenList)
        {

            GameObject penButton = Instantiate(_penAvc);
            btnPen theBtn = penButton.GetComponent<btnPen>();
            // IndexOf returns the first match, so the same entry listed twice gives both buttons
            // the first index.
            theBtn._numPen = _buttonPenList.IndexOf(thePen);
            penButton.transform.SetParent(ParentPen.transform);
            penButton.transform.localScale = Vector3.one;
            penButton.transform.localPosition = ParentPen.transform.localPosition;
            ParentPen.GetComponent<UIGrid>().enabled = true;
            // The icon is chosen by index: entry 2 gets sprite pen2 on the button's child 2.
            penButton.transform.GetChild(2).GetComponent<UISprite>().spriteName = "pen" + theBtn._numPen;

            // Prices are fixed strings for indexes 0 to 3; a button with index 4 or more keeps
            // whatever _gia the prefab holds.
            if (theBtn._numPen == 0)
                theBtn._gia = "0";
            if (theBtn._numPen == 1)
                theBtn._gia = "700";
            if (theBtn._numPen == 2)
                theBtn._gia = "900";
            if (theBtn._numPen == 3)
                theBtn._gia = "1000";

        }
    }
}
