// Stand-in for the Facebook SDK's FB (social service): writes what it was told.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete, Action<bool> onHideUnity)
        {
            IsInitialized = true;
            Debug.Log("FB.Init");
            onInitComplete();
        }

        public static void ActivateApp()
        {
            Debug.Log("FB.ActivateApp");
        }
    }
}
