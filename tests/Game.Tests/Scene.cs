/*
 * Base for every test class. It resets the engine and the level state, and gives helpers that
 * build named, tagged, optionally parented objects and components.
 */
using System;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds objects as a scene load does: inactive, fields filled, then activated.</summary>
public abstract class Scene
{
    /// <summary>
    /// xUnit creates a new instance for each test, so this reset runs before every test.
    /// </summary>
    protected Scene()
    {
        Engine.Reset();
        (ConstantClass.gameMode, ConstantClass.LevelNumber) = (0, 1);
    }

    protected static GameObject Obj(string name = "Object", string tag = "Untagged", GameObject parent = null)
    {
        var go = new GameObject(name) { tag = tag };
        if (parent) go.transform.SetParent(parent.transform);
        return go;
    }

    protected static GameObject Hidden(string name = "Hidden", GameObject parent = null)
    {
        var go = Obj(name, parent: parent);
        go.SetActive(false);
        return go;
    }

    protected static T Add<T>(GameObject go = null) where T : Component, new() => (go ?? Obj(typeof(T).Name)).AddComponent<T>();

    protected static T Script<T>(Action<T> fill = null, GameObject go = null) where T : Component, new()
    {
        go ??= Obj(typeof(T).Name);
        // Deactivating first delays the component's start-up callbacks until fill has set its
        // fields. An object passed in is deactivated too.
        go.SetActive(false);
        var script = go.AddComponent<T>();
        fill?.Invoke(script);
        go.SetActive(true);
        return script;
    }
}
