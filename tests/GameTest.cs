using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs the game's scenes through the example's scene setups and the host, with saved data
/// of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory("game-test").FullName;

    protected GameTest()
    {
        Application.persistentDataPath = folder;
        Time.timeScale = 1;
        Host.Axis("Vertical", 0);
        Host.Axis("Horizontal", 0);
        Host.Key(KeyCode.Space, 0);
        Host.Build = Scenes.Build;
        var level = sGlobal.GetInstance();
        level.TESTING = false;
        level.LEVEL_Index = 0;
        level.LEVEL_PageIndex = 0;
        PPAccess.GetInstance().Load();
    }

    public void Dispose() => Directory.Delete(folder, true);

    protected static void Load(string scene)
    {
        Host.Load(scene);
        Host.Frame();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Host.Frame();
    }

    protected static T Find<T>() => UnityEngine.Object.FindObjectsOfType<Component>().OfType<T>().First();

    protected static GameObject Named(string name) => GameObject.Find(name);

    protected static string TextOf(string name) => Named(name).GetComponent<Text>().text;

    protected static bool Active(GameObject go) => go.activeSelf;

    protected static void Press(string target, string method, int? value = null)
    {
        if (value == null)
            Named(target).SendMessage(method);
        else
            Named(target).SendMessage(method, value.Value);
    }

    /// <summary>Clicks a GUI point in the next frame.</summary>
    protected static void Click(float x, float y)
    {
        Host.Click(x, y);
        Host.Frame();
    }

    protected static bool Drawn(string text) => Host.Controls.Any(c => c.Text == text);

    /// <summary>Reads PlayerPrefs back from its file, as a new run of the game does.</summary>
    protected void ReloadPrefs()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("game-test").FullName;
        PlayerPrefs.HasKey("lives");
        Directory.Delete(Application.persistentDataPath, true);
        Application.persistentDataPath = folder;
        PPAccess.GetInstance().Load();
    }

    /// <summary>Saved lives, with the next one due that many seconds from now.</summary>
    protected static void SaveLives(int lives, float nextLifeIn)
    {
        PlayerPrefs.SetInt("lives", lives);
        PlayerPrefs.SetString("nextLife", (Now + nextLifeIn).ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    protected static double Now => Math.Truncate((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds);

    /// <summary>A private field of a script, for state that it keeps to itself.</summary>
    protected static T Private<T>(object script, string field) =>
        (T)script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);
}
