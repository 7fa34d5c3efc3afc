using System;
using System.Globalization;
using UnityEngine;
using Xunit;

// The engine's state is global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh scene and fails when a script the engine called threw.
/// </summary>
public abstract class Scene : IDisposable
{
    protected Scene()
    {
        Host.Reset();
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    public void Dispose() => Assert.Empty(Host.Errors);

    /// <summary>The log line of each dialog's interstitial ad.</summary>
    protected const string Ad = "GoogleMobileAdsDemoScript.ShowInterstitial";

    /// <summary>An object with a component of type T, at the given place.</summary>
    protected static T Make<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component, new()
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
    }

    /// <summary>Blank placeholders in each empty public field (see Host.Fill).</summary>
    protected static T Wire<T>(T script) where T : Component => Host.Fill(script);

    /// <summary>A button the camera at the origin reaches at screen (x, 0).</summary>
    protected static GameObject Button(string name, float x) => Make<BoxCollider>(name, x, 0, 5).gameObject;

    /// <summary>A tap at screen (x, 0), then a frame.</summary>
    protected static void Tap(float x)
    {
        Host.Tap(x, 0);
        Host.Frame();
    }

    /// <summary>The MainCamera with its camera and wired GameDialogs.</summary>
    protected static GameDialogs MainCamera()
    {
        var cam = Make<Camera>("Main Camera");
        cam.tag = "MainCamera";
        return Wire(cam.gameObject.AddComponent<GameDialogs>());
    }

    /// <summary>A wired TimeController on the MainCamera, casting from it.</summary>
    protected static TimeController Hud(GameDialogs d)
    {
        var t = Wire(d.gameObject.AddComponent<TimeController>());
        t.cam = d.GetComponent<Camera>();
        return t;
    }
}
