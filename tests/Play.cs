/*
 * Base for the scene tests: its constructor wipes saved data and the RemoveAds key, resets every
 * public static GlobalConstant field and the billing and ad switches, then loads the named scene.
 * Run, Obj and Get drive and inspect that scene by object name. Tests run one at a time because
 * all of this state is static.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from fresh saved data and flags, in a scene the start builds, driven by the start's lines.</summary>
public abstract class Play
{
    protected Play(string scene)
    {
        Data.Instance.DeleteData();
        PlayerPrefs.DeleteKey("RemoveAds");
        foreach (var f in typeof(GlobalConstant).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            // Floats get 100, so health starts full; any other field gets a new instance of its
            // type, such as false for a bool.
            f.SetValue(null, f.FieldType == typeof(float) ? 100f : System.Activator.CreateInstance(f.FieldType));
        }
        Billing.paid = false;
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Finished;
        AppLovin.ready = false;
        AppLovin.shown = 0;
        Vungle.available = false;
        Vungle.played = null;
        Run("load " + scene);
    }

    protected static string Run(params string[] lines)
    {
        // Only the last line's reply is kept; with no lines the result is null.
        string said = null;
        foreach (var line in lines) said = Program.Run(line);
        return said;
    }

    protected static GameObject Obj(string name)
    {
        var named = Program.Named(name);
        // A missing name fails the test here rather than causing a null error later.
        Assert.NotNull(named);
        return named;
    }

    protected static T Get<T>(string name)
    {
        return Obj(name).GetComponent<T>();
    }
}
