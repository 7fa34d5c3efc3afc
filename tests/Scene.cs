using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh scene and fails when a script the engine called threw.
/// </summary>
public abstract class Scene : IDisposable
{
    protected Scene() => Host.Reset();

    public void Dispose() => Assert.Empty(Host.Errors);

    /// <summary>An object with a component of type T, at the given place.</summary>
    protected static T Make<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component, new()
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
    }

    /// <summary>
    /// Fills each empty public field with a new object named after it: GameObjects start hidden,
    /// with an Image and a Rigidbody; TextMesh, Camera, Slider and Transform fields get their own.
    /// </summary>
    protected static T Wire<T>(T script) where T : Component
    {
        foreach (FieldInfo f in script.GetType().GetFields())
        {
            if (f.IsStatic || f.GetValue(script) != null) continue;
            if (f.FieldType == typeof(GameObject))
            {
                var go = new GameObject(f.Name);
                go.AddComponent<Image>();
                go.AddComponent<Rigidbody>();
                go.SetActive(false);
                f.SetValue(script, go);
            }
            else if (f.FieldType == typeof(TextMesh)) f.SetValue(script, Make<TextMesh>(f.Name));
            else if (f.FieldType == typeof(Camera)) f.SetValue(script, Make<Camera>(f.Name));
            else if (f.FieldType == typeof(Slider)) f.SetValue(script, Make<Slider>(f.Name));
            else if (f.FieldType == typeof(Transform)) f.SetValue(script, Make<Transform>(f.Name));
        }
        return script;
    }

    /// <summary>The MainCamera with its camera and wired GameDialogs.</summary>
    protected static GameDialogs MainCamera()
    {
        var cam = Make<Camera>("Main Camera");
        cam.tag = "MainCamera";
        return Wire(cam.gameObject.AddComponent<GameDialogs>());
    }
}
