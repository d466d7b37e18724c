/*
 * Xunit tests for small visual components: the catapult eye, blinking eyes, one-shot pop-up
 * helpers, iTween-driven tweens and loops, rotations and shakes, and particle helpers. Each test
 * resets the scene, attaches components to named sprites with Add<T>, and runs a first Host.Step
 * so they start. It then advances time with Host.Run and checks transforms, colours and whether a
 * helper has removed itself. Gone<T> and the tolerant Near checks let tweened values be compared
 * mid-flight.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests
{
    /// <summary>
    /// Creates a sprite at (x, y) and attaches T to it, returning the component.
    /// </summary>
    static T Add<T>(string name, float x = 0, float y = 0) where T : Component { return Scene.Sprite(name, x, y).AddComponent<T>(); }
    /// <summary>
    /// True once the object no longer has a T; used to check helpers that remove themselves.
    /// </summary>
    static bool Gone<T>(Component c) { return c.GetComponent<T>() == null; }
    /// <summary>
    /// The default 0.03 tolerance absorbs the frame stepping of tweens.
    /// </summary>
    static void Near(float e, float a, float tol = 0.03f) { Assert.InRange(a, e - tol, e + tol); }
    static void Near(Vector3 e, Vector3 a) { Assert.True((e - a).magnitude < 0.03f, e + " vs " + a); }

    /// <summary>
    /// The eye is on a spring to the catapult's body, both at (2,1); Eyes_Mobility is added last
    /// and started with one step.
    /// </summary>
    static GameObject Eye(out GameObject catapult, out SpringJoint2D spring)
    {
        Scene.Reset();
        catapult = Scene.Sprite("catapult", 2, 1);
        GameObject eye = Scene.Sprite("eye", 2, 1);
        eye.AddComponent<Rigidbody2D>();
        eye.AddComponent<CircleCollider2D>();
        spring = eye.AddComponent<SpringJoint2D>();
        spring.connectedBody = catapult.AddComponent<Rigidbody2D>();
        eye.AddComponent<Eyes_Mobility>();
        Host.Step();
        return eye;
    }

    [Fact]
    public void ClickFreesTheSpringAndTheEyeFollowsThePointerWithinMaxStretch()
    {
        GameObject catapult;
        SpringJoint2D spring;
        GameObject eye = Eye(out catapult, out spring);
        // Pointing without clicking leaves the spring on and the eye at rest.
        Host.PointAt(new Vector3(3, 2, 0));
        Host.Step();
        Assert.True(spring.enabled);
        Assert.Equal(new Vector3(2, 1, 0), eye.transform.position);

        Time.fixedDeltaTime = 1f; // the click's frame holds no physics step
        // A click on the catapult releases the spring.
        Host.Click(catapult, new Vector3(3, 2, 0));
        Assert.False(spring.enabled);
        Time.fixedDeltaTime = 0.02f;
        Host.Step();
        Assert.Equal(new Vector3(3, 2, 0), eye.transform.position);
        // The pointer at (2,9) is 8 units away, so the eye stops at (2,4), 3 units from the
        // catapult at (2,1).
        Host.PointAt(new Vector3(2, 9, 0));
        Host.Step();
        Assert.Equal(new Vector3(2, 4, 0), eye.transform.position);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void EyeThatSlowedLetsGoOfItsSpringAndALaterClickStillDragsIt()
    {
        GameObject catapult;
        SpringJoint2D spring;
        GameObject eye = Eye(out catapult, out spring);
        Rigidbody2D body = eye.GetComponent<Rigidbody2D>();
        // Speed falling from 4 to 1 between frames is expected to destroy the spring and restore
        // the earlier velocity (4,0).
        body.velocity = new Vector2(4, 0);
        Host.Step();
        body.velocity = new Vector2(1, 0);
        Host.Step();
        Assert.False(spring);
        Assert.Equal(new Vector2(4, 0), body.velocity);
        // Dragging still works without the spring, and no exception is logged.
        Host.Click(catapult, new Vector3(3, 2, 0));
        Host.Step();
        Assert.Equal(new Vector3(3, 2, 0), eye.transform.position);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void EyesAlternateOpenAndClosedAndTheBlinkHidesAndShowsInTurn()
    {
        Scene.Reset();
        Eyes_Script eyes = Add<Eyes_Script>("eyes");
        SpriteRenderer open = eyes.GetComponent<SpriteRenderer>(), shut = Scene.Sprite("closed", 0, 0, eyes.gameObject).GetComponent<SpriteRenderer>();
        tk2dSprite blink = Scene.Sprite("blink").AddComponent<tk2dSprite>();
        blink.gameObject.AddComponent<BlinkEffect>();
        Host.Step();
        Assert.Equal(0f, blink.color.a);
        // Run lengths and the expected alpha of the open eyes after each: open at 0.58 s and 1.98
        // s, closed at 2.08 s and 2.48 s, open again at 2.58 s; the closed child shows the
        // opposite.
        float[] at = { 0.58f, 1.4f, 0.1f, 0.4f, 0.1f };
        float[] openA = { 1, 1, 0, 0, 1 };
        for (int i = 0; i < at.Length; i++)
        {
            Host.Run(at[i]);
            Assert.Equal(openA[i], open.color.a);
            Assert.Equal(1 - openA[i], shut.color.a);
        }
        int flips = 0;
        // Counts frames in which the blink alpha changed over 500 steps; at least 8 changes show
        // the hide-show cycle repeats.
        for (int i = 0; i < 500; i++) { float a = blink.color.a; Host.Step(); if (blink.color.a != a) flips++; }
        Assert.InRange(flips, 8, 500);
    }

    [Fact]
    public void PopUpHelpersMakeTheirChangeAtOnceThenRemoveThemselves()
    {
        Scene.Reset();
        Scale_0 s0 = Add<Scale_0>("s0");
        Scale_1 s1 = Add<Scale_1>("s1");
        s1.transform.localScale = Vector3.zero;
        Color_0 c0 = Add<Color_0>("c0");
        Color_1 c1 = Add<Color_1>("c1");
        c1.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        Sprite_0 p0 = Add<Sprite_0>("p0");
        Sprite_1 p1 = Add<Sprite_1>("p1");
        p1.GetComponent<SpriteRenderer>().enabled = false;
        SetActive_0 a0 = Add<SetActive_0>("a0");
        SetActive_1 a1 = Add<SetActive_1>("a1");
        Sprite_Change change = Add<Sprite_Change>("change");
        // Sprite_Change loads a sprite by folder and name, which comes out named Trucks/red.
        change.folder_name = "Trucks"; change.sprite_name = "red";
        // hidden has a child and a grandchild; the helper is expected to hide the object and its
        // direct child but not the grandchild.
        GameObject hidden = Scene.Sprite("hidden"), grand = Scene.Sprite("grand", 0, 0, Scene.Sprite("child", 0, 0, hidden));
        hidden.AddComponent<Sprite_Enable_Disalbe>();
        // One frame applies every helper's change and removes each helper that removes itself.
        Host.Step();

        Assert.Equal(Vector3.zero, s0.transform.localScale);
        Assert.Equal(Vector3.one, s1.transform.localScale);
        Assert.Equal(new Color(1, 1, 1, 0), c0.GetComponent<SpriteRenderer>().color);
        Assert.Equal(Color.white, c1.GetComponent<SpriteRenderer>().color);
        Assert.False(p0.GetComponent<SpriteRenderer>().enabled);
        Assert.True(p1.GetComponent<SpriteRenderer>().enabled);
        Assert.False(a0.gameObject.activeSelf);
        Assert.True(a1.gameObject.activeSelf);
        Assert.True(Gone<Scale_0>(s0) && Gone<Scale_1>(s1) && Gone<Color_0>(c0) && Gone<Color_1>(c1) && Gone<Sprite_0>(p0) && Gone<Sprite_1>(p1) && Gone<SetActive_0>(a0) && Gone<SetActive_1>(a1));
        Assert.Equal("Trucks/red", change.GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(hidden.GetComponent<SpriteRenderer>().enabled);
        Assert.False(hidden.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
        Assert.True(grand.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void CrossClosesItsParentAndOutOfViewObjectsShrinkAndTimedObjectsGo()
    {
        Scene.Reset();
        GameObject panel = Scene.Sprite("panel");
        GameObject cross = Scene.Button("cross", null, "Cross", 0, 0);
        // targetObject is the cross itself, the object Cross_Button is attached to.
        cross.GetComponent<tk2dButton>().targetObject = cross;
        cross.transform.SetParent(panel.transform);
        cross.AddComponent<Cross_Button>();
        Screen_OutSide_Hide_Object edge = Add<Screen_OutSide_Hide_Object>("edge");
        Destory_T timed = Add<Destory_T>("timed");
        timed.time_d = 1f;
        Host.Step();
        // The first click puts exactly one Scale_0 on the panel; after the second, the panel is at
        // zero scale with no Scale_0 left.
        Host.Click(cross);
        Assert.Single(panel.GetComponents<Scale_0>());
        Host.Click(cross);
        Assert.Equal(Vector3.zero, panel.transform.localScale);
        Assert.True(Gone<Scale_0>(panel.transform));
        // Leaving the view adds a Scale_0 that zeroes the object within a frame.
        Host.Send(edge.gameObject, "OnBecameInvisible");
        Host.Step();
        Assert.Equal(Vector3.zero, edge.transform.localScale);
        Assert.True(Gone<Scale_0>(edge));
        // With time_d 1, the object still exists after 0.9 s of running and is gone 0.04 s later.
        Host.Run(0.9f);
        Assert.True(timed.gameObject);
        Host.Run(0.04f);
        Assert.False(timed.gameObject);
    }

    [Fact]
    public void TweenedHelpersAndPopUpsReachTheirTargetsThenRemoveThemselves()
    {
        Scene.Reset();
        Scale_0 s0 = Add<Scale_0>("s0");
        Color_1 c1 = Add<Color_1>("c1");
        c1.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 0);
        // Both helpers get direct_itween 0, a 1 s tween and a 0.5 s delay.
        s0.direct_itween = c1.direct_itween = 0;
        s0.Itween_time = c1.Itween_time = 1;
        s0.Itween_delay = c1.Itween_delay = 0.5f;
        Enable_PopUp e = Add<Enable_PopUp>("e");
        Enable_PopUp1 e1 = Add<Enable_PopUp1>("e1");
        Enable_PopUp_Without_Rotation ew = Add<Enable_PopUp_Without_Rotation>("ew");
        Enable_PopUp1_Without_rotation e1w = Add<Enable_PopUp1_Without_rotation>("e1w");
        Disable_PopUp d = Add<Disable_PopUp>("d");
        foreach (Component c in new Component[] { e, e1, ew, e1w }) c.transform.localScale = Vector3.zero;
        e.itween_x = ew.itween_x = 2; e.itween_y = ew.itween_y = 3;
        e.Itween_time = e1.Itween_time = 8;
        e.Itween_delay = e1.Itween_delay = 0.5f;
        Host.Step();
        // Still inside the 0.5 s delay, so nothing has moved yet.
        Host.Run(0.48f);
        Assert.Equal(Vector3.one, s0.transform.localScale);
        // About halfway through the 1 s tween, both helpers are near 0.5.
        Host.Run(0.5f);
        Near(Vector3.one * 0.5f, s0.transform.localScale);
        Near(0.5f, c1.GetComponent<SpriteRenderer>().color.a);
        // e tweens to (2,3) over 8 s after a 0.5 s delay, so 0.5 s in it is at 1/16, (0.125,
        // 0.1875), while also rotating.
        Near(new Vector3(0.125f, 0.1875f, 0), e.transform.localScale);
        Near(270f, e.transform.eulerAngles.z, 1);
        Near(90f, e1.transform.eulerAngles.z, 1);
        // Disable_PopUp with its default settings is at three quarters after about a second.
        Near(new Vector3(0.75f, 0.75f, 1), d.transform.localScale);
        Assert.False(Gone<Enable_PopUp>(e) || Gone<Disable_PopUp>(d) || Gone<Scale_0>(s0));

        // By about 8.6 s every tween has ended and the helpers hold their final values.
        Host.Run(7.6f);
        Assert.Equal(Vector3.zero, s0.transform.localScale);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), c1.GetComponent<SpriteRenderer>().color);
        Assert.Equal(new Vector3(2, 3, 0), e.transform.localScale);
        Assert.Equal(new Vector3(2, 3, 0), ew.transform.localScale);
        Assert.Equal(new Vector3(1, 1, 0), e1.transform.localScale);
        Assert.Equal(new Vector3(1, 1, 0), e1w.transform.localScale);
        Assert.Equal(new Vector3(0, 0, 1), d.transform.localScale);
        Assert.True(Gone<Scale_0>(s0) && Gone<Color_1>(c1) && Gone<Enable_PopUp>(e) && Gone<Enable_PopUp1>(e1) && Gone<Disable_PopUp>(d));
        // These two remove their object's Enable_PopUp / Enable_PopUp1 (none here), not themselves.
        Assert.False(Gone<Enable_PopUp_Without_Rotation>(ew) || Gone<Enable_PopUp1_Without_rotation>(e1w));
    }

    [Fact]
    public void LoopingEffectsSwingBackAndForthWithoutEnd()
    {
        Scene.Reset();
        ArrowEffect arrow = Add<ArrowEffect>("arrow");
        ButtonEffect button = Add<ButtonEffect>("button");
        JallyEffect jally = Add<JallyEffect>("jally");
        jally.time = 1f;
        LeftArrowEffect left = Add<LeftArrowEffect>("left", 1, 1);
        DownArrowEffect down = Add<DownArrowEffect>("down", 1, 1);
        PlayButtonTween play = Add<PlayButtonTween>("play");
        RotateBy by = Add<RotateBy>("by");
        ScaleBtnEffect pulse = Add<ScaleBtnEffect>("pulse");
        Rotation_Process proc = Add<Rotation_Process>("proc");
        proc.rotation_value = 90; proc.rotation_time = 1; proc.delay_time = 0.52f;
        // Each looping tween is sampled at set times; the Near tolerances allow for easing.
        Host.Step();
        Near(5f, button.transform.eulerAngles.z);
        Host.Run(0.2f);
        // The arrow's x dips to about 0.98 at 0.2 s and is back at 1 by 0.4 s.
        Near(0.98f, arrow.transform.localScale.x, 0.003f);
        Host.Run(0.2f);
        Near(1f, arrow.transform.localScale.x, 0.003f);
        Host.Run(0.1f);
        Near(new Vector3(1.2f, 1, 0), left.transform.position);
        Near(new Vector3(1, 0.8f, 0), down.transform.position);
        Near(new Vector3(1.06f, 1.06f, 0), play.transform.localScale);
        Near(new Vector3(1.1f, 1.1f, 1), pulse.transform.localScale);
        // JallyEffect with time 1 squashes x while stretching y, reaching (0.85, 1.2) at 1 s and
        // back to one at 2 s.
        Near(new Vector3(0.925f, 1.1f, 1), jally.transform.localScale);
        Host.Run(0.5f);
        Near(new Vector3(0.85f, 1.2f, 1), jally.transform.localScale);
        Near(new Vector3(1, 1, 0), left.transform.position);
        Near(Vector3.one, play.transform.localScale);
        // proc turns 90 degrees over 1 s after a 0.52 s delay, so it is near 45 at about 1 s and
        // near 45 again a second later.
        Near(45f, proc.transform.eulerAngles.z, 1);
        Near(315f, by.transform.eulerAngles.z, 1);
        Host.Run(1f);
        Near(Vector3.one, jally.transform.localScale);
        Near(45f, proc.transform.eulerAngles.z, 2);
        // After a further 60 s every looping effect still has an iTween, so none has ended.
        Host.Run(60f);
        foreach (Component c in new Component[] { arrow, button, jally, left, down, play, by, pulse, proc }) Assert.NotNull(c.GetComponent<iTween>());
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void OneWayTurnsStopAndShakeAndSpinMoveTheirObject()
    {
        Scene.Reset();
        Rotation spin = Add<Rotation>("spin");
        Rotation1 r1 = Add<Rotation1>("r1");
        // Rotation1 turns to 90 and then removes itself; shake_positions of 1 keeps x within 9..11
        // and y unchanged.
        r1.zRotation = 90;
        shake_position shake = Add<shake_position>("shake", 10, 1);
        shake.shake_positions = 1;
        SpinScript y = Add<SpinScript>("y");
        y.speed = 90;
        Host.Step();
        Host.Run(0.98f);
        // After about 0.98 s, spin is near 345.4, i.e. about -14.6 degrees.
        Near(345.4f, spin.transform.eulerAngles.z, 0.5f);
        // SpinScript at speed 90 turns y by about 90 degrees a second.
        Near(90f, y.transform.eulerAngles.y);
        Assert.Equal(new Vector3(10, 1, 0), shake.transform.position);
        for (int i = 0; i < 25; i++) { Host.Step(); Assert.InRange(shake.transform.position.x, 9f, 11f); }
        Assert.NotEqual(10f, shake.transform.position.x);
        Assert.Equal(1f, shake.transform.position.y);
        // Rotation1 is still present at about 1 s and gone by about 1.6 s, ending at 90.
        Assert.NotNull(r1.GetComponent<Rotation1>());
        Host.Run(0.6f);
        Near(90f, r1.transform.eulerAngles.z);
        Assert.Null(r1.GetComponent<Rotation1>());
        Assert.NotNull(shake.GetComponent<iTween>());
    }

    [Fact]
    public void ParticlesDrawOnTopFollowThePointerAndSpawnEveryThreeSeconds()
    {
        Scene.Reset();
        // sorting_Order 7 is expected on an instantiated copy; PaticlesMobility sets order 100 and
        // follows the pointer.
        SortingOrder order = Scene.Particles("p1").AddComponent<SortingOrder>();
        order.sorting_Order = 7;
        GameObject sorted = (GameObject)Object.Instantiate(order.gameObject);
        GameObject follower = (GameObject)Object.Instantiate(Scene.Particles("p2"));
        follower.AddComponent<PaticlesMobility>();
        // event_call spawns burst clones at the spot (4,-2) every three seconds: none at 2.9 s,
        // two by 6.1 s, each drawn at order 100.
        event_call spawner = Add<event_call>("spawner");
        spawner.Particles = Scene.Particles("burst");
        spawner.poistion = Scene.Sprite("spot", 4, -2);
        Host.PointAt(new Vector3(2, 1, 0));
        Host.Step();
        Assert.Equal(7, sorted.GetComponent<Renderer>().sortingOrder);
        Assert.Equal(100, follower.GetComponent<Renderer>().sortingOrder);
        Assert.Equal(new Vector3(2, 1, 0), follower.transform.position);
        Host.PointAt(new Vector3(-3, 0, 0));
        Host.Run(2.9f);
        Assert.Equal(new Vector3(-3, 0, 0), follower.transform.position);
        Assert.Null(GameObject.Find("burst(Clone)"));
        Host.Run(3.2f);
        GameObject[] bursts = Host.Objects.Where(g => g.name == "burst(Clone)").ToArray();
        Assert.Equal(2, bursts.Length);
        Assert.All(bursts, b => Assert.Equal(100, b.GetComponent<Renderer>().sortingOrder));
        Assert.Equal(new Vector3(4, -2, 0), bursts[0].transform.position);
    }
}
