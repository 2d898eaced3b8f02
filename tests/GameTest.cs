using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game's scene as the host does, on a PlayerPrefs folder of its own, and taps as a player.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    readonly string prefsFolder = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid());

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", prefsFolder);
        Console.SetOut(output);
        Start();
    }

    /// <summary>A new run of the game on the same PlayerPrefs folder, its statics new as in a new process.</summary>
    protected void Start()
    {
        PlayerLoop.Reset();
        foreach (string field in new[] { "m_StoreController", "m_StoreExtensionProvider" })
            typeof(Purchaser).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Scene.Load();
    }

    /// <summary>Quit (PlayerPrefs saved, as the host does) and start again.</summary>
    protected void Restart()
    {
        PlayerPrefs.Save();
        Start();
    }

    /// <summary>What the game printed since the last call.</summary>
    protected string Output()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static string[] Panels() { return Scene.OpenPanels().Select(p => p.name).ToArray(); }

    protected static GameObject Find(string path)
    {
        GameObject found = GameObject.Find(path);
        Assert.True(found, "no active " + path);
        return found;
    }

    protected static T Find<T>(string path) { return Find(path).GetComponent<T>(); }

    /// <summary>A tap: SendMessage to the object, with the second object as the argument, then a frame.</summary>
    protected static void Tap(string path, string method, string argument = null)
    {
        if (argument == null) Find(path).SendMessage(method);
        else Find(path).SendMessage(method, Find(argument));
        PlayerLoop.RunFrame();
    }

    /// <summary>The host's drag: onto the other object, if its UIDragObject is enabled.</summary>
    protected static void Drag(string path, string onto)
    {
        Assert.True(Find<UIDragObject>(path).enabled, path + " is not free");
        Find(path).transform.position = Find(onto).transform.position;
        PlayerLoop.RunFrame();
    }

    protected static void Wait(float seconds) { PlayerLoop.Run(seconds); }

    protected static string TextureOf(string path)
    {
        Texture texture = Find<UITexture>(path).mainTexture;
        return texture ? texture.name : null;
    }

    public void Dispose()
    {
        Assert.Empty(PlayerLoop.Errors);
        Console.SetOut(console);
        if (Directory.Exists(prefsFolder)) Directory.Delete(prefsFolder, true);
    }
}
