/*
 * Tests the repair scene driven by Scene_4, together with the helper scripts Oil_Rotate,
 * Engine_Battery_Values and Fill_Sub_bar on their own. Build creates every object Scene_4 finds by
 * name and fills s.Arrays in a fixed layout: 0 next, 1 back, 2–5 button1–4, 6 tool1, 7–10 the
 * trucks. The buttons unlock the stages in order, and each finished stage raises the shared gauge.
 * Repaired checks that gauge in GameManager.green_Img3 and in the saved green_image3 alike. Tools
 * act only while dragged inside Rect1 and return to their start when let go.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RepairTests
{
    /// <summary>
    /// Counts the Done messages that a SendMessage-style target receives.
    /// </summary>
    public class Receiver : MonoBehaviour { public int calls; void Done() { calls++; } }

    /// <summary>
    /// In is the origin, inside Rect1. Dock is where tool2_position sits, and the drags start from
    /// there.
    /// </summary>
    static readonly Vector3 In = Vector3.zero, Dock = new Vector3(3, -3, 0);
    Scene_4 s;
    GameObject tool1, tool2, oil, tool4, wiresBase, damage;
    /// <summary>
    /// Wire i belongs to socket i. Both are laid out by index at y = i - 2.
    /// </summary>
    GameObject[] wires = new GameObject[5], sockets = new GameObject[5];

    /// <summary>
    /// Adds an AudioSource to names containing "sound" and a ParticleSystem to names containing
    /// "particles" or "drops", so Playing and the sound checks have something to read.
    /// "water_drops_sound" gets both.
    /// </summary>
    static GameObject Go(string n, float x = 0, float y = 0)
    {
        GameObject g = Scene.Sprite(n, x, y);
        if (n.Contains("sound")) g.AddComponent<AudioSource>();
        if (n.Contains("particles") || n.Contains("drops")) g.AddComponent<ParticleSystem>();
        return g;
    }

    /// <summary>
    /// Reads s.Particles3, so this can only be called after Build has created s.
    /// </summary>
    GameObject Tool(string n, float x, float y)
    {
        GameObject g = Go(n, x, y);
        g.AddComponent<tk2dSpriteAnimator>();
        g.AddComponent<Drag4>().Particles3 = s.Particles3;
        return g;
    }

    /// <summary>
    /// The live gauge value in GameManager.
    /// </summary>
    static float Green { get { return GameManager.Instance.green_Img3; } }
    /// <summary>
    /// The stage must both set the gauge and save it.
    /// </summary>
    static void Repaired(float gauge)
    {
        Assert.Equal(gauge, Green);
        Assert.Equal(gauge, PlayerPrefs.GetFloat("green_image3"));
    }
    static float Alpha(string n) { return GameObject.Find(n).GetComponent<SpriteRenderer>().color.a; }
    static bool Playing(string n) { return GameObject.Find(n).GetComponent<ParticleSystem>().isPlaying; }

    void Build()
    {
        Scene.Reset();
        GameObject holder = new GameObject("Scene_4");
        s = holder.AddComponent<Scene_4>();
        s.Particles1 = Scene.Particles("p1"); s.Particles2 = Scene.Particles("p2"); s.Particles3 = Scene.Particles("p3"); s.Particles4 = Scene.Particles("p4");
        s.Coin_Score = Scene.Particles("coin");
        s.ImageArray = new[] { Go("bar") };
        s.tempObjectUse = Host.Prefab("marker");
        s.LeftRighUpDown = new[] { Go("l"), Go("r"), Go("u"), Go("d") };
        tool1 = Tool("tool1", -6, 0);
        CollissionScript c = tool1.AddComponent<CollissionScript>();
        c.ScriptNumber = 2; c.OtherGameObject = holder;
        s.Arrays = new[] { Scene.Button("next", holder, "Button_Next"), Scene.Button("back", holder, "Button_Back") }
            .Concat(Enumerable.Range(1, 4).Select(i => Scene.Button("button" + i, holder, "Button" + i, i, 4)))
            .Concat(new[] { tool1, Go("truck1"), Go("truck2"), Go("truck3"), Go("truck4") }).ToArray();
        // The trucks at indices 7–10 start inactive, and Start is expected to turn truck1 back on.
        for (int i = 7; i < 11; i++) s.Arrays[i].SetActive(false);
        damage = Go("Damage_Things1");
        // Two collider spots under Damage_Things1. Wipe triggers tool1 on each of them.
        for (int i = 0; i < 2; i++) Scene.Sprite("spot", i, 1, damage).AddComponent<BoxCollider2D>();
        foreach (string n in ("car1 tire1 tire2 tire3 sticker_use emoji_sir car01 front_Tire1 back_Tire1 emoji_use1 sticker_use1 engine_circle battery_circle battery engine1 engine2 " +
            "battery1 battery2 battery3 battery4 tool1_sound tool2_sound task_complete_sound water_drops_sound dust_gun_particles dust_gun_particles1 oil_drops " +
            "water_drops1 water_drops2 water_drops3 water_drops4 WireRepairDialog WireRepairDialog_position").Split(' ')) Go(n);
        // Each tool33… and hole11… object gets a "_position" partner at (0, 2). The
        // hole111…hole444 objects below sit at (0, -2), so hole44 can be seen moving up and back.
        foreach (string n in "tool33 tool333 tool3333 tool33333 hole11 hole22 hole33 hole44".Split(' ')) { Go(n); Go(n + "_position", 0, 2); }
        for (int i = 1; i < 5; i++) Go("hole" + 111 * i, 0, -2);
        Go("Rect1").transform.localScale = new Vector3(4, 4, 1);
        Go("tool2_position", Dock.x, Dock.y);
        // The oil bottle is expected to snap to this position and to its 30° rotation.
        Go("oil_bottle_position", 1, 1).transform.rotation = Quaternion.Euler(0, 0, 30);
        tool2 = Tool("tool2", 6, 0); oil = Tool("oil_bottle", 6, 2); tool4 = Tool("tool4", 6, -2);
        wiresBase = Go("wiresBase");
        WireDrag w = wiresBase.AddComponent<WireDrag>();
        // Wires sit at x = -4 and sockets at x = 4. Wire(from, to) drags from a wire's spot to a
        // socket's spot.
        for (int i = 0; i < 5; i++) { wires[i] = Go("wire" + i, -4, i - 2); sockets[i] = Go("socket" + i, 4, i - 2); }
        w.wires = wires; w.sockets = sockets;
    }

    void Wire(int from, int to) { Host.Drag(wiresBase, wires[from].transform.position, sockets[to].transform.position); }
    void Wipe() { foreach (Transform spot in damage.transform) Host.Trigger(tool1, spot.gameObject); }

    [Fact]
    public void RepairRunsFromDamageThroughOilAndWiresToBatteryAndCompletes()
    {
        Build();
        Host.Step();
        // Button1 unlocks after about 5 s. Wiping both spots then lifts the gauge to 0.2 and
        // removes tool1's Drag4.
        Host.Run(5.1f);
        Host.Click(s.Arrays[2]);
        Host.Run(3.1f);
        Wipe();
        Host.Run(3.1f);
        Repaired(0.2f);
        Assert.Null(tool1.GetComponent<Drag4>());
        Host.Run(3.1f);
        Host.Click(s.Arrays[3]);
        Host.Run(6.1f);
        // Holds tool2 inside Rect1 for 130 frames until both engine sprites have faded out.
        Host.Drag(tool2, Dock, Enumerable.Repeat(In, 130).ToArray());
        Assert.True(Alpha("engine1") <= 0 && Alpha("engine2") <= 0);
        Host.Run(5.1f);
        // Dropping the oil inside snaps it to oil_bottle_position and starts the drops. About 11 s
        // later the gauge is 0.4.
        Host.Drag(oil, Dock, In);
        Assert.Equal(new Vector3(1, 1, 0), oil.transform.position);
        Assert.Equal(30f, oil.transform.eulerAngles.z, 2);
        Assert.True(Playing("oil_drops"));
        Host.Run(11.2f);
        Repaired(0.4f);
        Host.Click(s.Arrays[4]);
        Host.Run(3.1f);
        Assert.True(wiresBase.GetComponent<BoxCollider2D>().enabled);
        // Connecting all five wires to their own sockets lifts the gauge to 0.6.
        for (int i = 0; i < 5; i++) Wire(i, i);
        Repaired(0.6f);
        Host.Run(1.2f);
        Host.Click(s.Arrays[5]);
        Host.Run(6.1f);
        // tool4 fades the batteries. After 13.5 s the water drops run and hole44 has moved up, but
        // the gauge is not yet 1. After 20 more seconds it is 1, the drops have stopped and hole44
        // is back at (0, -2).
        Host.Drag(tool4, Dock, Enumerable.Repeat(In, 130).ToArray());
        Assert.True(Alpha("battery1") <= 0 && Alpha("battery4") <= 0);
        Host.Run(13.5f);
        Assert.True(Playing("water_drops1") && Playing("water_drops4"));
        Assert.Equal(new Vector3(0, 2, 0), GameObject.Find("hole44").transform.position);
        Assert.NotEqual(1f, Green);
        Host.Run(20f);
        Repaired(1f);
        Assert.False(Playing("water_drops1"));
        Assert.Equal(new Vector3(0, -2, 0), GameObject.Find("hole44").transform.position);
        Assert.InRange(Host.Objects.Count(g => g.name == "coin(Clone)"), 35, 40);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void RepairEndsWithoutErrorWhenNoCoinPrefabIsSet()
    {
        Build();
        // Sending Tool4447 directly reaches the last stage. A null coin prefab must still let the
        // gauge reach 1 without logging an exception.
        s.Coin_Score = null;
        Host.Run(5.1f);
        Host.Send(s.gameObject, "Tool4447");
        Host.Run(7f);
        Repaired(1f);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void StepsUnlockOnlyInOrderAndStartClearsTheWireFlags()
    {
        Build();
        // Start must clear both wire flags and keep the wire collider off until the wire step.
        GameManager.Instance.isRedWireDone = GameManager.Instance.isBlackWire = true;
        Host.Step();
        Assert.False(GameManager.Instance.isRedWireDone || GameManager.Instance.isBlackWire);
        Assert.False(wiresBase.GetComponent<BoxCollider2D>().enabled);
        Assert.True(s.Arrays[7].activeSelf);
        Host.Run(5.1f);
        Assert.True(s.Arrays[2].GetComponent<tk2dButton>().enabled);
        // Clicking buttons 2–4 before button1 is done does nothing: no p2 clone appears, and
        // button2 stays disabled.
        for (int i = 3; i < 6; i++) Host.Click(s.Arrays[i]);
        Host.Run(3.1f);
        Assert.Null(GameObject.Find("p2(Clone)"));
        Assert.False(s.Arrays[3].GetComponent<tk2dButton>().enabled);
        // With the gauge already at 0.5, wiping leaves it at 0.5. The wipe still unlocks button2
        // and not button3.
        GameManager.Instance.green_Img3 = 0.5f;
        Wipe();
        Host.Run(6.2f);
        Assert.Equal(0.5f, Green);
        Assert.True(s.Arrays[3].GetComponent<tk2dButton>().enabled);
        Assert.False(s.Arrays[4].GetComponent<tk2dButton>().enabled);
    }

    [Fact]
    public void ToolsWorkOnlyInsideRect1AndGoBackWhenLetGo()
    {
        Build();
        Host.Step();
        // (5, 0) is outside Rect1, so engine1 is untouched. Three frames at the origin take 0.024
        // off engine2's alpha, and letting go sends tool2 back to (6, 0).
        Host.Drag(tool2, tool2.transform.position, new Vector3(5, 0, 0));
        Assert.Equal(1f, Alpha("engine1"));
        Host.Drag(tool2, tool2.transform.position, In, In, In);
        Assert.Equal(1f - 0.024f, Alpha("engine2"), 4);
        Assert.Equal(new Vector3(6, 0, 0), tool2.transform.position);
        Assert.False(Playing("dust_gun_particles"));
        // Oil dropped outside Rect1 goes back to (6, 2), does not pour, and keeps its Drag4 so it
        // can be tried again.
        Host.Drag(oil, oil.transform.position, new Vector3(5, 2, 0));
        Assert.Equal(new Vector3(6, 2, 0), oil.transform.position);
        Assert.False(Playing("oil_drops"));
        Assert.NotNull(oil.GetComponent<Drag4>());
    }

    [Fact]
    public void WiresConnectOnlyToTheirOwnSocketsOnceTheDialogHasLanded()
    {
        Build();
        Host.Step();
        // Before Button3 the wire dialog has not landed, so a correct drop does not count.
        Wire(0, 0);
        Assert.False(GameManager.Instance.isBlackWireDone);
        Host.Send(s.gameObject, "Button3");
        Host.Run(3.1f);
        // A wrong socket sends wire 0 back to its start at (-4, -2) and sets neither flag.
        Wire(0, 1);
        Assert.Equal(new Vector3(-4, -2, 0), wires[0].transform.position);
        Assert.False(GameManager.Instance.isBlackWireDone || GameManager.Instance.isBlackWire);
        Wire(0, 0);
        Assert.True(GameManager.Instance.isBlackWireDone);
        Assert.Equal(sockets[0].transform.position, wires[0].transform.position);
        // Once connected, wire 0 stays at its socket even when dragged again.
        Host.Drag(wiresBase, wires[0].transform.position, In);
        Assert.Equal(sockets[0].transform.position, wires[0].transform.position);
        // Four of five wires leave the gauge at 0 and WireDrag in place.
        for (int i = 1; i < 4; i++) Wire(i, i);
        Assert.Equal(0f, Green);
        Assert.NotNull(wiresBase.GetComponent<WireDrag>());
    }

    [Fact]
    public void OilToolTiltsRevealsAtOnceSwapsTheSpriteTiltsBackAndMessagesTheTarget()
    {
        Scene.Reset();
        Oil_Rotate r = new GameObject("can").AddComponent<Oil_Rotate>();
        GameObject cap = Scene.Sprite("cap", 0, 0, r.gameObject), thing = Scene.Sprite("thing"), drop = Scene.Sprite("drop");
        thing.transform.localScale = Vector3.zero;
        r.things_scale = new[] { thing };
        r.droping_image = drop;
        r.sprite_change = Scene.Sprite("engine");
        r.folder_name = "engine"; r.sprite_name = "clean";
        r.sound_tool = new AudioClip(); r.voice_Sound = new AudioClip();
        r.oil_particles = Go("oil_particles");
        r.action_complete_particles = Scene.Particles("burst");
        r.targetObject = new GameObject("target");
        Receiver target = r.targetObject.AddComponent<Receiver>();
        r.function_name = "Done";
        // In direct mode the can tilts after the delay. At 90° it reveals the items at once, hides
        // the cap, plays the tool clip then the voice clip, swaps the sprite to
        // folder_name/sprite_name and hides the drop. Target is not yet messaged.
        r.itween_delay_rotation = 0.5f;
        Host.Step();
        Host.Run(1.5f);
        Assert.Equal(Vector3.zero, thing.transform.localScale);
        Host.Run(1.2f);
        Assert.Equal(90f, r.transform.eulerAngles.z, 2);
        Assert.Equal(Vector3.one, thing.transform.localScale);
        Assert.Equal(Vector3.zero, cap.transform.localScale);
        Assert.Equal(new[] { r.sound_tool, r.voice_Sound }, r.GetComponent<AudioSource>().played);
        Assert.Equal("engine/clean", r.sprite_change.GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(drop.activeSelf);
        Assert.Equal(0, target.calls);
        // About 2.6 s later the can is back at 0°, Done has been called once and the completion
        // burst has been spawned.
        Host.Run(2.6f);
        Assert.Equal(0f, r.transform.eulerAngles.z, 2);
        Assert.Equal(1, target.calls);
        Assert.NotNull(GameObject.Find("burst(Clone)"));
    }

    [Fact]
    public void OilToolInTweenModeRevealsWhileOilRunsAndOtherScriptNumbersOnlyLog()
    {
        Scene.Reset();
        Oil_Rotate r = new GameObject("can").AddComponent<Oil_Rotate>();
        GameObject cap = Scene.Sprite("cap", 0, 0, r.gameObject), thing = Scene.Sprite("thing"), drop = Scene.Sprite("drop");
        thing.transform.localScale = Vector3.zero;
        drop.SetActive(false);
        r.things_scale = new[] { thing, Scene.Sprite("thing2") };
        // A second tool with no items, left at its default ScriptNumber, messages its target. The
        // first tool has ScriptNumber 1.
        Oil_Rotate none = new GameObject("empty").AddComponent<Oil_Rotate>();
        none.direct_itween = 0; none.function_name = "Done";
        Receiver target = (none.targetObject = new GameObject("target")).AddComponent<Receiver>();
        r.droping_image = drop;
        r.oil_particles = Go("oil_particles");
        r.direct_itween = 0; r.ScriptNumber = 1;
        Host.Step();
        // In tween mode the oil pours and the drop shows while the item is still growing. No
        // AudioSource is added when no clips are set.
        Host.Run(2.3f);
        Assert.True(Playing("oil_particles") && drop.activeSelf);
        Assert.Null(r.GetComponent<AudioSource>());
        Assert.InRange(thing.transform.localScale.x, 0f, 0.9f);
        // When the reveal ends, the item is at full scale, the cap is at one, and the oil and drop
        // are off.
        Host.Run(3.3f);
        Assert.Equal(Vector3.one, thing.transform.localScale);
        Assert.Equal(Vector3.one, cap.transform.localScale);
        Assert.False(Playing("oil_particles") || drop.activeSelf);
        Host.Run(2.1f);
        // The step after the reveal runs once, for two items or none.
        Assert.Single(Host.Log, "Script Number is out Of Range............");
        Assert.Equal(1, target.calls);
    }

    static Image Dial(string n) { return new GameObject(n).AddComponent<Image>(); }

    [Fact]
    public void DialsShowTheSavedFillAmountsAndSaveThemEveryFrame()
    {
        // Start copies the three saved fills into the dials. Each later frame saves the
        // GameManager values back, so a change in GameManager shows up in the saved fill after one
        // Step.
        Scene.Reset();
        PlayerPrefs.SetFloat("fill_amount_engine_circle", 0.2f);
        PlayerPrefs.SetFloat("fill_amount_battery_circle", 0.4f);
        PlayerPrefs.SetFloat("fill_amount_petrol_circle", 0.6f);
        Engine_Battery_Values v = new GameObject("values").AddComponent<Engine_Battery_Values>();
        Image e = Dial("engine"), b = Dial("battery"), p = Dial("petrol");
        v.engine = e.gameObject; v.battery = b.gameObject; v.petrol = p.gameObject;
        Host.Step();
        Assert.Equal(new[] { 0.2f, 0.4f, 0.6f }, new[] { e.fillAmount, b.fillAmount, p.fillAmount });
        GameManager.Instance.fill_amount_battery_circle = 0.8f;
        Host.Step();
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("fill_amount_battery_circle"));
    }

    [Fact]
    public void UnsavedDialsReadEmptyAndMissingDialsStillSave()
    {
        // Unsaved keys read as 0. Battery and petrol have no dial objects, yet their values are
        // still saved without an exception.
        Scene.Reset();
        Engine_Battery_Values v = new GameObject("values").AddComponent<Engine_Battery_Values>();
        v.engine = Dial("engine").gameObject;
        Host.Step();
        Assert.Equal(0f, v.engine.GetComponent<Image>().fillAmount);
        GameManager.Instance.fill_amount_petrol_circle = 0.5f;
        Host.Step();
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("fill_amount_petrol_circle"));
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void SubBarChildrenGetTheFolderSpritesInOrder()
    {
        // Children get the sprites folder/1, folder/2 and folder/3 in child order. A bar without
        // folder_Name leaves its child's inspector sprite alone.
        Scene.Reset();
        Fill_Sub_bar bar = new GameObject("bar").AddComponent<Fill_Sub_bar>();
        bar.folder_Name = "wire";
        for (int i = 0; i < 3; i++) Dial("part").transform.SetParent(bar.transform);
        Image kept = Dial("kept");
        kept.sprite = new Sprite { name = "inspector" };
        kept.transform.SetParent(new GameObject("blank").AddComponent<Fill_Sub_bar>().transform);
        Host.Step();
        Assert.Equal(new[] { "wire/1", "wire/2", "wire/3" }, bar.GetComponentsInChildren<Image>().Select(i => i.sprite.name));
        Assert.Equal("inspector", kept.sprite.name);
    }
}
