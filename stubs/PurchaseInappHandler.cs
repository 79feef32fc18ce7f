// Stand-in for the in-app billing handler: every purchase answers unpaid, so onSuccess is never invoked.
using UnityEngine;
using UnityEngine.Events;

public class PurchaseInappHandler : MonoBehaviour
{
    public static PurchaseInappHandler mInstance;

    protected void Awake()
    {
        if (mInstance)
        {
            Destroy(gameObject);
            return;
        }
        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    // Only a test's own subclass may answer paid.
    public virtual void Purchase(UnityEvent onSuccess, int product)
    {
        Debug.Log("Purchase of product " + product + " refused: not paid");
    }
}
