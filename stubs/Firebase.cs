// Stand-in for Firebase Analytics (analytics service): writes the screen it was told.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void SetCurrentScreen(string screenName, string screenClass)
        {
            Debug.Log("Firebase screen: " + screenName + " (" + screenClass + ")");
        }
    }
}
