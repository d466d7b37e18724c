// The start: plays the host's part for the title screen (scene 0). It builds the objects Main_Manue
// looks up, runs the engine stand-in's loop until the three buttons have landed, clicks Play through
// its tk2dButton, and prints what happened.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Gives the object a SpriteRenderer, so its Renderer.bounds is a unit square at its position,
    /// stretched by its world scale.
    /// </summary>
    static GameObject Sprite(string name, float x, float y)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<SpriteRenderer>();
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// The BoxCollider2D is what lets Host.Click deliver OnMouseDown and OnMouseUp; on release
    /// tk2dButton sends messageName to targetObject, which here is the manager.
    /// </summary>
    static GameObject Button(string name, GameObject target, string message, float x, float y)
    {
        GameObject go = Sprite(name, x, y);
        go.AddComponent<BoxCollider2D>();
        tk2dButton button = go.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        return go;
    }

    /// <summary>
    /// Made with Host.Prefab, outside the scene; each Instantiate of it adds an object named with
    /// "(Clone)", and the loop below counts those copies.
    /// </summary>
    static GameObject Particles(string name)
    {
        GameObject prefab = Host.Prefab(name);
        prefab.AddComponent<ParticleSystem>();
        prefab.AddComponent<Renderer>();
        return prefab;
    }

    static void Main()
    {
        // Camera.main finds the camera only by this tag, and Host.PointAt and the drag scripts
        // need it to map between screen and world.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        GameObject title = Sprite("name", 0, 3);
        // The title starts at scale zero; the line printed after Run shows the scale it has
        // reached by then.
        title.transform.localScale = Vector3.zero;
        GameObject manager = new GameObject("Main_Manue");
        Main_Manue menu = manager.AddComponent<Main_Manue>();
        // Order matters: indexes 0, 1 and 2 are Play, More and Rate, as used by the landing loop
        // and the clicks below.
        menu.Arrays = new[] { Button("Play", manager, "PlayGame", 0, 0), Button("More", manager, "MoreGame", -3, -2), Button("Rate", manager, "RateGame", 3, -2) };
        menu.tempObjectUse = Host.Prefab("marker");
        menu.Particles1 = Particles("Particles1");
        menu.Particles2 = Particles("Particles2");
        menu.Particles3 = Particles("Particles3");
        menu.Particles4 = Particles("Particles4");

        // This first frame runs Awake and Start of the new behaviours, so the positions printed
        // next are those after Start.
        Host.Step();
        foreach (GameObject button in menu.Arrays) Console.WriteLine("{0,5}: pushed away to {1}", button.name, button.transform.position);
        Host.Run(3.6f);
        Console.WriteLine("t={0:F1}s title scale {1}", Time.time, title.transform.localScale);
        int landed = 0;
        // The 20 s bound ends the loop even if fewer than three copies appear; each new Particles3
        // copy counts as the next button in Arrays order landing.
        while (landed < 3 && Time.time < 20f)
        {
            Host.Step();
            int particles = Host.Objects.Count(g => g.name == "Particles3(Clone)");
            // Catches up when one frame made several copies: one line per new copy, all showing
            // the sorting order of the newest one.
            for (; landed < particles; landed++)
                Console.WriteLine("t={0:F1}s {1,5} landed at {2}, particles at sorting order {3}", Time.time, menu.Arrays[landed].name,
                    menu.Arrays[landed].transform.position, Host.Objects.Last(g => g.name == "Particles3(Clone)").GetComponent<Renderer>().sortingOrder);
        }
        // Application.OpenURL only adds the address to Host.OpenedUrls, so the count printed next
        // shows whether Rate asked for one.
        Host.Click(menu.Arrays[2]);
        Console.WriteLine("t={0:F1}s Rate: {1} store page address recorded (nothing opens here)", Time.time, Host.OpenedUrls.Count);
        Host.Click(menu.Arrays[0]);
        Console.WriteLine("t={0:F1}s Play pressed: {1} play particles", Time.time, Host.Objects.Count(g => g.name == "Particles2(Clone)"));
        while (Application.loadedLevel == 0 && Time.time < 30f) Host.Step();
        Console.WriteLine("t={0:F1}s level {1} loaded; {2} objects left in the scene", Time.time, Application.loadedLevel, Host.Objects.Count());
    }
}
