/*
 * Each test runs the host through a Game, which boots into its own preferences folder, waits out
 * start-up and can load a scene. Do feeds typed commands to Host.Execute in order, and Dispose
 * deletes the folder. Engine, Host and UIJoystick are reached through static members that every
 * Game shares, so tests don't run in parallel.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh run of the host with its own empty prefs folder; commands as a player types them.</summary>
public class Game : IDisposable
{
    /// <summary>
    /// A new GUID gives each Game a folder of its own, which Dispose deletes.
    /// </summary>
    readonly string folder = Path.Combine(Path.GetTempPath(), "zombie-test-" + Guid.NewGuid().ToString("N"));

    public Game(string scene = null, bool android = false)
    {
        Engine.output = null;
        // This value is static, so zeroing it keeps a button still held at the end of one test
        // from carrying into the next.
        UIJoystick.joyButtonsValue = 0;
        Host.Boot(folder, android);
        Do("wait 1.2");
        // The scene is loaded only at the end of a frame, so a second wait lets it come up before
        // the test starts.
        if (scene != null) { Application.LoadLevel(scene); Do("wait 1.2"); }
    }

    public Game Do(params string[] commands)
    {
        foreach (string c in commands) Host.Execute(c);
        return this;
    }

    public static GameObject Find(string name) => Host.Find(name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static bool Logged(string text) => Engine.log.Any(l => l.Contains(text));
    public static int Count(string text) => Engine.log.Count(l => l.Contains(text));
    /// <summary>
    /// This gives a command at the centre of the texture's pixelInset; for Rect(490, 209, 76, 76)
    /// it gives "tap 528 247".
    /// </summary>
    public static string Tap(string name) { Rect r = Get<GUITexture>(name).pixelInset; return $"tap {r.center.x} {r.center.y}"; }
    public static string Press(string name) { Rect r = Get<GUITexture>(name).pixelInset; return $"press {r.center.x} {r.center.y}"; }

    public void Dispose() { if (Directory.Exists(folder)) Directory.Delete(folder, true); }
}
