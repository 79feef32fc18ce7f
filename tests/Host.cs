using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program afresh, as the example does: a new world, a new file of saved values, the home screen.</summary>
public abstract class Host : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();
    readonly string prefs = Path.GetTempFileName();
    readonly TextWriter console = Console.Out;

    protected Host()
    {
        File.Delete(prefs);
        Console.SetOut(Output);
        Restart();
    }

    /// <summary>A new start of the program on the same saved values.</summary>
    protected void Restart()
    {
        Engine.Reset();
        // The ad service's rewarded video is one object for the whole process; the ended world's handlers go with it.
        foreach (var f in typeof(RewardBasedVideoAd).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(RewardBasedVideoAd.Instance, null);
        Program.Start(prefs);
    }

    protected static void Do(params string[] commands)
    {
        foreach (var c in commands) Program.Command(c);
    }

    protected static GameObject Find(string name) => Program.Find(name);
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static Func F => Func._instance;

    /// <summary>Billing that answers paid: test code only.</summary>
    protected static void PayEverything()
    {
        UnityEngine.Object.Destroy(PurchaseInappHandler.mInstance.gameObject);
        new GameObject("Paid").AddComponent<Paid>();
    }

    class Paid : PurchaseInappHandler
    {
        public override void Purchase(UnityEvent onSuccess, int product) => onSuccess.Invoke();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
