/*
 * Base class for the game's xUnit tests. Its constructor resets the host, wipes PlayerPrefs, makes
 * the app store refuse payment and boots the program, so every test starts from the same state.
 * Dispose fails the test if the host log holds an "Error:" line other than a failed load. The
 * static helpers drive the game by text commands, load scenes and read objects, texts, cash and
 * alert titles back. Tests share static game state, so parallel runs are turned off for the whole
 * assembly.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh, as the example does, and plays it through its commands.</summary>
public abstract class GameTest : System.IDisposable
{
    protected GameTest()
    {
        Host.Reset();
        // Cash, unlocks and switches live in PlayerPrefs, so no value from an earlier test
        // survives.
        PlayerPrefs.DeleteAll();
        // Purchases fail unless a test sets pays to true, so nothing is granted by accident.
        Services.AppStore.pays = false;
        // Boot runs after the wipe, so it sees empty prefs; RuleTests relies on this to find 600
        // cash and MissionSet at 1.
        Program.Boot();
    }

    /// <summary>No script failed on the way, unless the test expected it.</summary>
    public void Dispose()
    {
        Assert.DoesNotContain(Host.Log, l => l.StartsWith("Error:") && !l.Contains("couldn't be loaded"));
    }

    protected static void Do(params string[] commands)
    {
        foreach (string c in commands) Program.Command(c);
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // The 0.04 seconds of running let the scene change take effect before the test inspects
        // it.
        Host.Run(0.04f);
    }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }
    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static bool Shown(string name) { return GameObject.Find(name) != null; }
    protected static string TextOf(string name) { return Find(name).GetComponent<Text>().text; }
    protected static T The<T>() where T : Object { return Object.FindObjectOfType<T>(); }
    protected static int Cash { get { return PlayerPrefs.GetInt("TotalCash"); } }
    /// <summary>
    /// Null when no AlertBox exists.
    /// </summary>
    protected static string Alert { get { return The<AlertBox>() ? The<AlertBox>().titleTxt.text : null; } }

    protected static Text Txt() { return new GameObject("Text").AddComponent<Text>(); }
    protected static Button Btn() { return new GameObject("Button", typeof(Image)).AddComponent<Button>(); }
    /// <summary>
    /// Calls the click handler directly with null event data, so no pointer raycast is involved.
    /// </summary>
    protected static void Click(Button b) { b.OnPointerClick(null); }

    /// <summary>Sets a field as the inspector does, private serialized ones included.</summary>
    protected static void Wire(object o, string field, object value)
    {
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, value);
    }

    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
    {
        // Compares by distance, so the tolerance is a radius, not a per-axis limit.
        Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + ", got " + actual);
    }
}
