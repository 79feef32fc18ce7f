/*
 * Hides itself at start when Func's RemoveAds value is nonzero. Otherwise its button calls
 * Purchase with 4, and when the event fires it records removal, hides the banner, sets the global
 * flag and hides itself.
 */
using UnityEngine;
using UnityEngine.Events;

public class RemoveAds : MonoBehaviour
{
    private void Start()
    {
        if(Func._instance.RemoveAds != 0)
        {
            gameObject.SetActive(false);
        }
    }

    public void _RemoveAds()
    {
        Func._instance._buttonSound();
        UnityEvent events = new UnityEvent();
        events.AddListener(initremoveads);
        PurchaseInappHandler.mInstance.Purchase(events,4);
    }

    public void initremoveads()
    {
        Func._instance.RemoveAds = 1;
        ShowAdmob.Instance.hideBanner();
        GlobalVariable.isremoveads = true;
        gameObject.SetActive(false);
    }
}
