/*
 * Builds four game scenes from named placeholder objects and drives each one's manager component
 * through timed runs, clicks, trigger contacts, drags and messages. The four managers are a washer
 * (Third_Scene), a cleaner (Scene_33), a dryer screen (Scene_2) and a tool screen (Forth_Scene).
 * Every builder calls Scene.Reset first, then fills the shared fields host, a, bubbles and rect
 * that the test reads afterwards. Progress lives in GameManager.Instance and PlayerPrefs. The
 * tests check that steps unlock one by one, that the gauge rises in fixed steps, and that Next and
 * Back load the levels set for the scene.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class WashTests
{
    /// <summary>
    /// Each builder overwrites these fields, so a test must read them only after its own builder
    /// has run.
    /// </summary>
    GameObject host, rect;
    GameObject[] a, bubbles;

    static GameObject Obj(string name, params Type[] parts)
    {
        GameObject g = Scene.Sprite(name);
        foreach (Type t in parts) g.AddComponent(t);
        return g;
    }
    /// <summary>
    /// Counts live objects by exact name, which is how spawned clones such as coin(Clone) are
    /// counted.
    /// </summary>
    static int Count(string name) { return Host.Objects.Count(g => g.name == name); }
    /// <summary>
    /// A step button counts as unlocked when its tk2dButton component is enabled.
    /// </summary>
    bool On(int i) { return a[i].GetComponent<tk2dButton>().enabled; }

    // What Third_Scene (third) or Scene_33 look up: buttons 0-5, tools tool2-tool4 at 7-9, nozzles 10-13; the manager is made first.
    T Washer<T>(bool third) where T : MonoBehaviour
    {
        host = new GameObject("3rd_Scene");
        T w = host.AddComponent<T>();
        GameObject soup = new GameObject("Soup_Bubbles2");
        // There are three bubbles with box colliders under Soup_Bubbles2; the tests wipe them one
        // by one and later expect them to carry trigger PolygonCollider2D components.
        bubbles = Enumerable.Range(0, 3).Select(i => Obj("bubble", typeof(BoxCollider2D))).ToArray();
        foreach (GameObject b in bubbles) b.transform.SetParent(soup.transform);
        new GameObject("bubbles").AddComponent<tk2dSprite>();
        foreach (string n in "car1 tire1 tire2 sticker_use emoji_sir car11 car111 tire11 tire22 dust dust1 dust2 WaterDrops".Split(' ')) Obj(n);
        for (int i = 1; i < 7; i++) Obj("tiredust" + i);
        // Each waterPositionN sits at (20, N) and is paired with a particle system named
        // waterParticlesN.
        for (int i = 1; i < 5; i++) { Scene.Sprite("waterPosition" + i, 20, i); Obj("waterParticles" + i, typeof(ParticleSystem)); }
        Obj("tool_particles", typeof(ParticleSystem)); Obj("tool_particles1", typeof(ParticleSystem));
        Obj("soup_sound", typeof(AudioSource)); Obj("cloth_sound", typeof(AudioSource));
        // The drag tests show which points count as inside rect: (0,0) and (1.9,-1.9) do, while
        // (2.5,0) and (0,2.5) do not.
        rect = Scene.Sprite("rect", 0, 0);
        rect.transform.localScale = new Vector3(4, 4, 1);
        a = new GameObject[14];
        a[0] = Scene.Button("next", host, "Button_Next", 6, -3);
        a[1] = Scene.Button("back", host, "Button_Back", -6, -3);
        // The step buttons button2 to button5 sit at x -2 to 1 on y 4 and are wired to the
        // messages Button1 to Button4.
        for (int i = 2; i < 6; i++) a[i] = Scene.Button("button" + i, host, "Button" + (i - 1), i - 4, 4);
        a[2].AddComponent<AudioSource>();
        a[6] = Scene.Sprite("coinSpot");
        for (int i = 7; i < 10; i++)
        {
            a[i] = Obj("tool" + (i - 5), typeof(BoxCollider2D), typeof(AudioSource), typeof(tk2dSpriteAnimator));
            a[i].transform.position = new Vector3(i - 8, -3, 0);
            // Scene_33 tools get Drag2, while Third_Scene tools get Drag with a press particle;
            // both are bound to rect.
            if (!third) { a[i].AddComponent<Drag2>().Rects = new[] { rect }; continue; }
            Drag d = a[i].AddComponent<Drag>();
            d.Particles3 = Scene.Particles("press"); d.Rects = new[] { rect };
        }
        for (int i = 10; i < 14; i++) a[i] = Scene.Sprite("nozzle", i - 12, 2);
        // The fields are set by reflection so that one builder serves both manager types, which
        // share these public field names.
        typeof(T).GetField("Arrays").SetValue(w, a);
        typeof(T).GetField("ImageArray").SetValue(w, new[] { Scene.Sprite("gauge") });
        typeof(T).GetField("LeftRighUpDown").SetValue(w, Enumerable.Range(0, 4).Select(i => Scene.Sprite("side")).ToArray());
        typeof(T).GetField("tempObjectUse").SetValue(w, Host.Prefab("marker"));
        foreach (string p in new[] { "Particles1", "Particles2", "Particles3", "Particles4" }) typeof(T).GetField(p).SetValue(w, Scene.Particles(p));
        return w;
    }

    Third_Scene Wash()
    {
        Scene.Reset();
        // carNumber 2 selects the car2 art: the test expects car1 to show car2/1 and car11 to show
        // dust/22.
        GameManager.Instance.carNumber = 2;
        Third_Scene w = Washer<Third_Scene>(true);
        // Each target sits at x equal to its base name's length, so car02 is at (4,1) and
        // front_Tire2 at (10,1); the test expects car1 and tire1 to be moved to those spots.
        foreach (string n in "car0 front_Tire back_Tire emoji_use sticker_use".Split(' ')) Scene.Sprite(n + "2", n.Length, 1).transform.localScale = new Vector3(2, 2, 1);
        w.Coin_Score = Scene.Particles("coin");
        w.Level_Number_Next = 7; w.Level_Number_Back = 3;
        // The soap tool uses script number 3 and the dry tool uses 1, and both report to the
        // manager; the scrub tool gets TireDust instead.
        CollissionScript soap = a[7].AddComponent<CollissionScript>(), dry = a[9].AddComponent<CollissionScript>();
        soap.ScriptNumber = 3; dry.ScriptNumber = 1; soap.Alpha_Value = 1;
        soap.OtherGameObject = dry.OtherGameObject = host;
        a[8].AddComponent<TireDust>().Particles = Scene.Particles("dirt");
        // Every washer test starts after this 5.1 s opening run.
        Host.Run(5.1f);
        return w;
    }
    /// <summary>
    /// The gauge must match both in memory and in the saved green_image1 value.
    /// </summary>
    static void Washed(float gauge)
    {
        Assert.Equal(gauge, GameManager.Instance.green_Img1);
        Assert.Equal(gauge, PlayerPrefs.GetFloat("green_image1"));
    }
    /// <summary>
    /// Fires one trigger contact between the tool and each spot, in the order given.
    /// </summary>
    void Wipe(GameObject tool, params GameObject[] spots) { foreach (GameObject s in spots) Host.Trigger(tool, s); }
    /// <summary>
    /// Returns fresh collider spots that are separate from the bubbles.
    /// </summary>
    GameObject[] Spots(int n) { return Enumerable.Range(0, n).Select(i => Obj("spot", typeof(BoxCollider2D))).ToArray(); }

    [Fact]
    public void WashRunsRinseSoapScrubDryInOrderThenNextLoadsItsLevel()
    {
        Wash();
        Assert.Equal("car2/1", GameObject.Find("car1").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(new Vector3(4, 1, 0), GameObject.Find("car1").transform.localPosition);
        Assert.Equal(new Vector3(10, 1, 0), GameObject.Find("tire1").transform.localPosition);
        Assert.Equal("dust/22", GameObject.Find("car11").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(new[] { true, false, false, false }, new[] { On(2), On(3), On(4), On(5) });

        // Pressing the locked button3 does nothing, so the gauge stays 0.
        Host.Click(a[2]);
        Host.Click(a[3]);
        Assert.Equal(0f, GameManager.Instance.green_Img1);
        Host.Run(17f);
        // Rinse, soap and scrub each add 0.2 to the gauge, and drying takes it from 0.6 to 1.
        Washed(0.2f);
        Assert.False(GameObject.Find("waterParticles1").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(On(3));

        Host.Click(a[3]);
        Host.Run(3f);
        Wipe(a[7], bubbles);
        Host.Run(3.1f);
        Washed(0.4f);
        // Finishing the soap step removes Drag from the soap tool.
        Assert.Null(a[7].GetComponent<Drag>());
        Host.Run(19f);
        // After 19 more seconds the bubbles have faded to alpha 0.1.
        Assert.Equal(0.1f, bubbles[0].GetComponent<SpriteRenderer>().color.a, 3);
        Assert.True(On(4));

        Host.Click(a[4]);
        Host.Run(3f);
        Wipe(a[8], Spots(3));
        Washed(0.6f);
        // Scrubbing finishes on the third spot, but button5 unlocks only after a further 3.1 s.
        Assert.False(On(5));
        Host.Run(3.1f);
        Assert.True(On(5));
        Assert.All(bubbles, b => Assert.True(b.GetComponent<PolygonCollider2D>().isTrigger));

        Host.Click(a[5]);
        Host.Run(3f);
        Wipe(a[9], bubbles);
        Host.Run(3.1f);
        Washed(1f);
        Host.Run(7f);
        // The reward spawns 34 or 35 coins over 7 s, since the count depends on timing, along with
        // five Particles3 bursts.
        Assert.InRange(Count("coin(Clone)"), 34, 35);
        Assert.Equal(5, Count("Particles3(Clone)"));

        // Next loads Level_Number_Next, which is 7 here.
        Host.Click(a[0]);
        Host.Run(2f);
        Assert.Equal(7, Application.loadedLevel);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void SoapDragInsideTheRectEndsSoapingOnlyOnceTheBubblesAreOpaque()
    {
        Wash();
        GameObject tool = a[7];
        Vector3 home = tool.transform.position;
        // While the bubbles are still clear, releasing at (1,1,0) keeps Drag and sends the tool
        // back home.
        Host.Drag(tool, home, Vector3.zero, Vector3.one);
        Assert.NotNull(tool.GetComponent<Drag>());
        Assert.Equal(home, tool.transform.position);
        // Once the bubbles are opaque, a release at x 2.5 (outside rect) keeps soaping going, but
        // a release at the origin ends it.
        GameObject.Find("bubbles").GetComponent<tk2dSprite>().color = Color.white;
        Host.Drag(tool, home, new Vector3(2.5f, 0, 0));
        Assert.NotNull(tool.GetComponent<Drag>());
        Host.Drag(tool, home, Vector3.zero);
        Assert.Null(tool.GetComponent<Drag>());
        Assert.Equal(0.4f, GameManager.Instance.green_Img1);
        Host.Run(3.1f);
        // 3.1 s after soaping ends, the tool has moved away to x -20.
        Assert.Equal(-20f, tool.transform.position.x);
    }

    [Fact]
    public void WipeToolsEndTheirStepOnlyOnTheLastSpotAndNeverLowerProgress()
    {
        Wash();
        // Wiping one spot and two bubbles gives no progress yet.
        Wipe(a[7], Spots(1).Concat(bubbles.Take(2)).ToArray());
        Host.Run(4f);
        Assert.Equal(0f, GameManager.Instance.green_Img1);
        // The third bubble finishes soaping, but the gauge reaches 0.4 only between 2.9 s and 3.1
        // s later.
        Wipe(a[7], bubbles[2]);
        Host.Run(2.9f);
        Assert.Equal(0f, GameManager.Instance.green_Img1);
        Host.Run(0.2f);
        Assert.Equal(0.4f, GameManager.Instance.green_Img1);

        // With the gauge preset to 0.7, each scrub pass spawns a coin, but the gauge stays 0.7, so
        // finishing a step never lowers progress.
        GameManager.Instance.green_Img1 = 0.7f;
        Wipe(a[8], Spots(2));
        Assert.Equal(1, Count("coin(Clone)"));
        Wipe(a[8], Spots(2));
        Assert.Equal(2, Count("coin(Clone)"));
        Assert.Equal(0.7f, GameManager.Instance.green_Img1);

        // Back loads Level_Number_Back, which is 3.
        Host.Click(a[1]);
        Host.Run(2f);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void WashEndsWithoutErrorWhenNoCoinPrefabIsSet()
    {
        // Coin_Score is cleared after setup, and Tool4 is sent straight to the manager; Next still
        // reaches (6,-3) and no exception is logged.
        Wash().Coin_Score = null;
        Host.Send(host, "Tool4");
        Host.Run(7f);
        Assert.Equal(new Vector3(6, -3, 0), a[0].transform.position);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    Scene_33 Clean(int level)
    {
        Scene.Reset();
        // The level is loaded and a frame stepped before the scene is built; the tests show that
        // the level decides which strokes count and which levels Next and Back load.
        Application.LoadLevel(level);
        Host.Step();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        Scene_33 c = Washer<Scene_33>(false);
        // All step buttons start disabled, and the test expects the scene to re-enable button2.
        for (int i = 2; i < 6; i++) a[i].GetComponent<tk2dButton>().enabled = false;
        a[8].AddComponent<TireDust>().Particles = Scene.Particles("dirt");
        CollissionScript dry = a[9].AddComponent<CollissionScript>();
        // The dry tool is given Soup_Bubbles2 as check_component.
        dry.ScriptNumber = 1; dry.OtherGameObject = host; dry.check_component = bubbles[0].transform.parent.gameObject;
        Host.Run(5.1f);
        return c;
    }
    /// <summary>
    /// The soap amount is read as the alpha of the bubbles sprite.
    /// </summary>
    float Soap() { return GameObject.Find("bubbles").GetComponent<tk2dSprite>().color.a; }
    /// <summary>
    /// Holds the soap tool at one point for the given number of drag frames.
    /// </summary>
    void Stroke(int frames, Vector3 at) { Host.Drag(a[7], a[7].transform.position, Enumerable.Repeat(at, frames).ToArray()); }

    [Fact]
    public void CleaningSoapsByStrokesThenRinsesAndNextLoadsTheFollowingLevel()
    {
        Clean(2);
        Assert.Equal(10f, a[0].transform.position.x);
        Assert.Equal(new[] { true, false, false, false }, new[] { On(2), On(3), On(4), On(5) });
        Host.Click(a[2]);
        Host.Run(13.2f);
        Assert.Equal(0.5f, GameObject.Find("dust").GetComponent<SpriteRenderer>().color.a, 3);
        Assert.True(On(3));

        Host.Click(a[3]);
        Host.Run(3.1f);
        // Ten frames inside rect give alpha 0.02, so each frame adds 0.002.
        Stroke(10, Vector3.zero);
        Assert.Equal(0.02f, Soap(), 4);
        // After 500 more frames, soaping is done: Drag2 is gone and two Particles1 bursts exist.
        Stroke(500, Vector3.zero);
        Assert.Null(a[7].GetComponent<Drag2>());
        Assert.Equal(2, Count("Particles1(Clone)"));
        // WaterDrops is shrunk to zero so the test can show that rinsing restores it to scale one.
        GameObject.Find("WaterDrops").transform.localScale = Vector3.zero;
        Host.Run(16.2f);
        Assert.Equal(0f, Soap());
        Assert.Equal(Vector3.one, GameObject.Find("WaterDrops").transform.localScale);
        Assert.True(On(4));

        Host.Click(a[4]);
        Host.Run(3.1f);
        Wipe(a[8], Spots(3));
        Assert.True(On(5));
        Host.Click(a[5]);
        Host.Run(3.1f);
        Wipe(a[9], bubbles);
        Host.Run(7.2f);
        Assert.Equal(new Vector3(6, -3, 0), a[0].transform.position);
        Host.Click(a[0]);
        Host.Run(2f);
        // From level 2, Next loads level 3.
        Assert.Equal(3, Application.loadedLevel);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void SoapStrokesCountOnlyInsideTheRectOnLevelTwoAndBackLoadsThePreviousLevel()
    {
        Clean(2);
        // Five frames at (0,2.5) add nothing, while five at (1.9,-1.9) add 0.01; Back then loads
        // level 1.
        Stroke(5, new Vector3(0, 2.5f, 0));
        Assert.Equal(0f, Soap());
        Stroke(5, new Vector3(1.9f, -1.9f, 0));
        Assert.Equal(0.01f, Soap(), 4);
        Host.Click(a[1]);
        Host.Run(2f);
        Assert.Equal(1, Application.loadedLevel);

        // On level 4 even strokes at the origin add no soap.
        Clean(4);
        Stroke(5, Vector3.zero);
        Assert.Equal(0f, Soap());
    }

    /// <summary>
    /// flags holds name and value pairs that are saved as ints before the scene starts, and gauge
    /// sets the starting progress.
    /// </summary>
    Scene_2 Dryers(float gauge, params object[] flags)
    {
        Scene.Reset();
        for (int i = 0; i < flags.Length; i += 2) PlayerPrefs.SetInt((string)flags[i], (int)flags[i + 1]);
        GameManager.Instance.green_Img1 = gauge;
        host = new GameObject("scene_2");
        Scene_2 s = host.AddComponent<Scene_2>();
        s.wellding_spot = Obj("weld"); s.dust_layer = Obj("dust_layer"); s.wire_box_attach = Obj("wire_box");
        s.cloud_pop_up = Obj("cloud"); s.Particles1 = Scene.Particles("Particles1"); s.Coin_Score = Scene.Particles("coin");
        Obj("Dryer_Animation", typeof(Animator)); Obj("Dryer_Animation1", typeof(Animator)); Obj("Dryer_Animation11");
        Scene.Sprite("1s_dryer_position", -5, -1); Scene.Sprite("2nd_dryer_position", 5, 1); Obj("bubbles_soup"); Obj("car1");
        Host.Step();
        return s;
    }

    [Fact]
    public void EachDryerGoesOutAndBackAndPaysOnceWithItsSavedFlag()
    {
        // On start the saved flags are read into GameManager, and the unset green_image2_6f reads
        // 0.
        Scene_2 s = Dryers(0.4f, "green_image1_2f", 22, "green_image3_4f", 4);
        Assert.Equal(22, GameManager.Instance.green_image1_2f);
        Assert.Equal(4, GameManager.Instance.green_image3_4f);
        Assert.Equal(0, GameManager.Instance.green_image2_6f);
        // With these flags and a gauge of 0.4, the dust layer is hidden and the welding spot is
        // active; the next test sees the reverse.
        Assert.False(s.dust_layer.GetComponent<SpriteRenderer>().enabled);
        Assert.True(s.wellding_spot.activeSelf);

        GameObject dryer = GameObject.Find("Dryer_Animation");
        Host.Send(host, "Dryer_Button");
        // Pressing the button hides the cloud at zero scale and enables the dryer's animator.
        Assert.Equal(Vector3.zero, s.cloud_pop_up.transform.localScale);
        Assert.True(dryer.GetComponent<Animator>().enabled);
        Host.Run(2f);
        // The dryer reaches the second position (5,1) by 2 s and is back at (-5,-1), hidden, by
        // 4.1 s.
        Assert.Equal(new Vector3(5, 1, 0), dryer.transform.position);
        Host.Run(2.1f);
        Assert.Equal(new Vector3(-5, -1, 0), dryer.transform.position);
        Assert.False(dryer.GetComponent<SpriteRenderer>().enabled);
        // The first dryer raises the gauge from 0.4 to 0.6 and saves green_image1_6f as 66.
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("green_image1"));
        Assert.Equal(66, PlayerPrefs.GetInt("green_image1_6f"));
        // After another press and run, exactly one coin exists in all.
        Host.Send(host, "Dryer_Button");
        Host.Run(4.1f);
        Assert.Equal(1, Count("coin(Clone)"));

        GameObject dryer11 = GameObject.Find("Dryer_Animation11");
        Host.Send(host, "Dryer_Button1");
        Host.Run(2f);
        // The second dryer travels to (5,0), takes the gauge from 0.6 to 0.8, saves 88 and brings
        // the coin total to two.
        Assert.Equal(new Vector3(5, 0, 0), dryer11.transform.position);
        Host.Run(2.1f);
        Assert.False(dryer11.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(0.8f, GameManager.Instance.green_Img1);
        Assert.Equal(88, PlayerPrefs.GetInt("green_image1_8f"));
        Assert.Equal(2, Count("coin(Clone)"));
    }

    [Fact]
    public void DryerFlagsAndFullGaugeLimitRewardsAndWireButtonAlternates()
    {
        // With a full gauge and these flags, pressing both dryers yields one coin and the gauge
        // stays at 1.
        Scene_2 s = Dryers(1f, "green_image3_2f", 22, "green_image1_6f", 66);
        Assert.False(s.wellding_spot.activeSelf);
        Assert.True(s.dust_layer.GetComponent<SpriteRenderer>().enabled);
        Host.Send(host, "Dryer_Button");
        Host.Send(host, "Dryer_Button1");
        Host.Run(4.1f);
        Assert.Equal(1, Count("coin(Clone)"));
        Assert.Equal(1f, GameManager.Instance.green_Img1);

        Host.Send(host, "Wire_Button");
        Host.Run(1f);
        // One second after a Wire press, the manager's x scale is about two thirds.
        Assert.Equal(0.6666667f, host.transform.localScale.x, 4);
        Assert.Null(s.wire_box_attach.GetComponent<Enable_PopUp_Without_Rotation>());
        // Two more presses leave a single popup component and a single iTween, so presses do not
        // stack.
        Host.Send(host, "Wire_Button");
        Host.Send(host, "Wire_Button");
        Assert.Single(s.wire_box_attach.GetComponents<Enable_PopUp_Without_Rotation>());
        Assert.Single(host.GetComponents<iTween>());
    }

    Forth_Scene Tools(int level)
    {
        Scene.Reset();
        Application.LoadLevel(level);
        Host.Step();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        GameManager.Instance.imageNumber = 2;
        host = new GameObject("4th_Scene");
        Forth_Scene f = host.AddComponent<Forth_Scene>();
        f.LeftRighUpDown = Enumerable.Range(0, 4).Select(i => Scene.Sprite("side")).ToArray();
        a = new GameObject[10];
        a[0] = Scene.Button("next", host, "Button_Next", 6, -3);
        a[1] = Scene.Button("back", host, "Button_Back", -6, -3);
        for (int i = 2; i < 6; i++) a[i] = Scene.Button("button" + i, host, "Button" + (i - 1), i - 4, 4);
        // The tools sit under LeftRighUpDown[3] at x -2 to 1; after the start the test expects
        // a[6] at (-2,-10), 10 units below.
        for (int i = 6; i < 10; i++) a[i] = Scene.Sprite("tool", i - 8, 0, f.LeftRighUpDown[3]);
        f.Arrays = a;
        f.ImageArray = Enumerable.Range(0, 4).Select(i => Scene.Sprite("picture")).ToArray();
        // The pictures start hidden, and with imageNumber 2 only the third should be shown.
        foreach (GameObject p in f.ImageArray) p.SetActive(false);
        f.tempObjectUse = Host.Prefab("marker");
        // All four particle fields share one prefab.
        f.Particles1 = f.Particles2 = f.Particles3 = f.Particles4 = Scene.Particles("burst");
        Host.Run(5.1f);
        return f;
    }

    [Fact]
    public void ToolButtonsLandThenEachPressSpinsItAndBringsItsToolUnlockingTheNext()
    {
        Forth_Scene f = Tools(6);
        Assert.Equal(new[] { false, false, true, false }, f.ImageArray.Select(p => p.activeSelf).ToArray());
        Assert.Equal(new Vector3(-2, -10, 0), a[6].transform.position);
        Assert.Equal(10f, a[0].transform.position.x);
        for (int i = 2; i < 6; i++)
        {
            // Before each press, that button is on and the next one is off.
            Assert.Equal(new[] { true, false }, new[] { On(i), i < 5 && On(i + 1) });
            Host.Click(a[i]);
            Assert.NotNull(a[i].GetComponent<Rotation1>());
            Assert.False(On(i));
            Host.Run(3.1f);
            // Each press spins its button and, 3.1 s later, brings tool i+4 to (i-4, 0).
            Assert.Equal(new Vector3(i - 4, 0, 0), a[i + 4].transform.position);
        }
        Host.Run(1f);
        // Next rests at (6,-3) and, from level 6, loads level 7.
        Assert.Equal(new Vector3(6, -3, 0), a[0].transform.position);
        Host.Click(a[0]);
        Host.Run(2f);
        Assert.Equal(7, Application.loadedLevel);
    }

    [Fact]
    public void LockedToolButtonsRefusePressesAndBackLoadsThePreviousLevel()
    {
        Tools(6);
        // The locked button3 gets no Rotation1, and its tool stays at y -10.
        Host.Click(a[3]);
        Host.Run(3.1f);
        Assert.Null(a[3].GetComponent<Rotation1>());
        Assert.Equal(-10f, a[7].transform.position.y);
        Host.Click(a[1]);
        Host.Run(2f);
        // From level 6, Back loads level 5.
        Assert.Equal(5, Application.loadedLevel);
    }
}
