// The scene-building helper the tests share: scenes aren't written, so each test builds only the
// objects its scripts look up.
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    /// <summary>An empty world: no objects, clock at 0, no saved values, a fresh GameManager, and a main camera.</summary>
    public static void Reset()
    {
        Host.Reset();
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        EventSystem.current.currentSelectedGameObject = null;
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
    }

    /// <summary>A scene object with a sprite, at a position, optionally under a parent.</summary>
    public static GameObject Sprite(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<SpriteRenderer>();
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>A prefab that Instantiate copies in: particles (with their renderer) or an empty marker.</summary>
    public static GameObject Particles(string name)
    {
        GameObject prefab = Host.Prefab(name);
        prefab.AddComponent<ParticleSystem>();
        prefab.AddComponent<Renderer>();
        return prefab;
    }

    /// <summary>A tk2dButton with its collider, sending message to target when clicked.</summary>
    public static GameObject Button(string name, GameObject target, string message, float x = 0, float y = 0)
    {
        GameObject go = Sprite(name, x, y);
        go.AddComponent<BoxCollider2D>();
        tk2dButton button = go.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        return go;
    }
}
