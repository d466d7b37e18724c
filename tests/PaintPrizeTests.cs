/*
 * Tests the painting, prize and final-screen components: the turret firing paint bullets at swatch
 * spheres, germ spawning, the prize wheel with its saved cooldown counter, the puzzle slot that
 * rewards a placed piece, and the final screen's paid backgrounds and service pop-ups. Builders
 * such as Shooter, Wheel, Slot and FinalScreen create the objects and wire public fields; tests
 * then step, click, trigger collisions or advance time. Coins are counted as "coin(Clone)" objects
 * spawned from the Coin prefab, which is given a SpriteRenderer so the sortingOrder of its copies
 * can be checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PaintPrizeTests
{
    static GameObject Coin() { GameObject c = Host.Prefab("coin"); c.AddComponent<SpriteRenderer>(); return c; }
    static int Count(string name) { return Host.Objects.Count(g => g.name == name); }
    static string SpriteOf(GameObject go) { return go.GetComponent<SpriteRenderer>().sprite.name; }
    static float Alpha(GameObject go) { return go.GetComponent<SpriteRenderer>().color.a; }

    /// <summary>
    /// Serves both as the turret's bullet prefab and as hand-made bullets for direct trigger tests;
    /// each carries the coin prefab it pays out.
    /// </summary>
    static GameObject Bullet(GameObject go, GameObject coin)
    {
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Fire_Collision>().Coin_Score = coin;
        return go;
    }
    /// <summary>
    /// Sphere i is tagged "color" + i and placed at (i, 3); hitting sphere 1 is expected to restore
    /// swatch 1.
    /// </summary>
    static GameObject Sphere(int i)
    {
        GameObject s = Scene.Sprite("sphere" + i, i, 3);
        s.tag = "color" + i;
        s.AddComponent<CircleCollider2D>();
        return s;
    }
    static GameObject[] Shooter(GameObject coin, out GameObject turret)
    {
        // Ten swatches in a row at y -4, one for each sphere colour.
        GameObject[] swatches = Enumerable.Range(1, 10).Select(i => Scene.Sprite("color" + i, i, -4)).ToArray();
        turret = new GameObject("gun");
        GunMobility gun = turret.AddComponent<GunMobility>();
        gun.fire_object = Bullet(Host.Prefab("bullet"), coin);
        // The muzzle is a child placed one unit above the turret.
        gun.fire_object_position = Scene.Sprite("muzzle", 0, 1, turret).transform;
        return swatches;
    }

    [Fact]
    public void ClickFiresABulletAtThePointerThatRestoresItsSwatch()
    {
        Scene.Reset();
        Camera.main.transform.position = new Vector3(0, 0, -10);
        // Marks swatch three as already painted, so it starts at full alpha while an unpainted
        // swatch such as swatch one sits at 0.5.
        GameManager.Instance.color_ative3 = 1;
        GameObject turret;
        GameObject[] swatches = Shooter(Coin(), out turret);
        GameObject sphere = Sphere(1);
        Host.Step();
        Assert.Equal(0.5f, Alpha(swatches[0]));
        Assert.Equal(1f, Alpha(swatches[2]));

        // The pointer at (3, 4) gives a push direction of (3, 4)/5 = (0.6, 0.8).
        Host.Click(turret, new Vector3(3, 4, 0));
        GameObject bullet = GameObject.Find("bullet(Clone)");
        Vector2 push = bullet.GetComponent<Rigidbody2D>().appliedForce.normalized;
        Assert.Equal(0.6f, push.x, 3);
        Assert.Equal(0.8f, push.y, 3);
        Vector3 muzzle = GameObject.Find("muzzle").transform.position;
        Assert.Equal(muzzle, bullet.transform.position);
        // A muzzle one unit above the turret lies near x 0.6 once the turret has turned toward (3,
        // 4).
        Assert.InRange(muzzle.x, 0.5f, 0.7f);

        // Hitting sphere 1 should restore swatch 1, set color_ative1, raise green_Img2 to 0.1 and
        // save it, pay one coin drawn at order 100, and destroy both the bullet and the sphere.
        Host.Trigger(bullet, sphere);
        Assert.Equal(1f, Alpha(swatches[0]));
        Assert.Equal(1, GameManager.Instance.color_ative1);
        Assert.Equal(0.1f, GameManager.Instance.green_Img2);
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("green_image2"));
        Assert.Equal(100, GameObject.Find("coin(Clone)").GetComponent<Renderer>().sortingOrder);
        Assert.False(bullet || sphere);

        // One bullet a click, whether the frame holds several physics steps or none.
        Time.fixedDeltaTime = 0.005f;
        Host.Click(turret, new Vector3(3, 4, 0));
        Time.fixedDeltaTime = 1f;
        Host.Click(turret, new Vector3(3, 4, 0));
        Assert.Equal(2, Count("bullet(Clone)"));
    }

    [Fact]
    public void RepeatHitPaysNothingAndTheLastSwatchLoadsLevelFive()
    {
        Scene.Reset();
        // Sphere two counts as already hit with the gauge at 0.1, so a repeat hit pays no coin and
        // leaves the gauge at 0.1.
        GameManager.Instance.color_ative2 = 1;
        GameManager.Instance.green_Img2 = 0.1f;
        PlayerPrefs.SetFloat("green_image2", 0.1f);
        GameObject turret, coin = Coin();
        GameObject[] swatches = Shooter(coin, out turret);
        Host.Step();
        GameObject bullet = Bullet(new GameObject("bullet"), coin), sphere = Sphere(2);
        Host.Trigger(bullet, sphere);
        Assert.Equal(0, Count("coin(Clone)"));
        Assert.Equal(0.1f, GameManager.Instance.green_Img2);
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("green_image2"));
        Assert.False(bullet || sphere);

        int paid = 0;
        // The nine remaining spheres each pay one coin and add 0.1, so the gauge ends at 0.1 + 9 ×
        // 0.1 = 1.0.
        foreach (int i in new[] { 1, 3, 4, 5, 6, 7, 8, 9, 10 })
        {
            Assert.Equal(0, Application.loadedLevel);
            Host.Trigger(Bullet(new GameObject("bullet"), coin), Sphere(i));
            // The tenth hit is checked only by level 5 loading.
            if (i < 10) Assert.Equal(1f, Alpha(swatches[i - 1]));
            if (i < 10) Assert.Equal(++paid, Count("coin(Clone)"));
        }
        Assert.Equal(5, Application.loadedLevel);
        Assert.Equal(1f, PlayerPrefs.GetFloat("green_image2"), 3);
    }

    [Fact]
    public void GermsSpawnEveryTwoSecondsAsTheSpawnerDriftsAndDieAfterTheirTime()
    {
        Scene.Reset();
        // Registers ten germ prefabs, each with a lifetime of 5, under the resource path "Germs".
        Host.AddResource("Germs", Enumerable.Range(0, 10).Select(i =>
        {
            GameObject g = Host.Prefab("germ" + i);
            g.AddComponent<DestoryGermByTime>().destory_object_by_time = 5;
            return (Object)g;
        }).ToArray());
        GameObject spawner = new GameObject("spawner");
        // The spawner drifts toward the marker at x 30.
        spawner.AddComponent<Scene_9>().position_move = Scene.Sprite("end", 30, 0).transform;
        System.Func<GameObject[]> germs = () => Host.Objects.Where(g => g.name.StartsWith("germ")).ToArray();

        // The first germ appears at the origin within 1.1 s.
        Host.Run(1.1f);
        Assert.Equal(Vector3.zero, germs().Single().transform.position);
        // At 5.1 s there are three germs, and the newest lies within 0.2 behind the drifting
        // spawner.
        Host.Run(4f);
        Assert.Equal(3, germs().Length);
        Assert.InRange(spawner.transform.position.x, 2.5f, 3.5f);
        Assert.InRange(spawner.transform.position.x - germs()[2].transform.position.x, 0f, 0.2f);
        // By 6.1 s the first germ has outlived its 5 s and is gone, leaving two.
        Host.Run(1f);
        Assert.Equal(2, germs().Length);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    static Spiner Wheel(out GameObject small, out GameObject popup)
    {
        GameObject wheel = Scene.Sprite("big_wheel");
        Spiner s = wheel.AddComponent<Spiner>();
        // Sets value1 to value12 to 25, 50, … 300 by reflection; the wheel's final angle is taken
        // from these fields.
        for (int i = 1; i <= 12; i++) typeof(Spiner).GetField("value" + i).SetValue(s, 25f * i);
        s.Coin_Score = Coin();
        s.free_video_spiner = Scene.Sprite("free_video");
        s.big_spinner_object = wheel;
        s.big_spinner_pop_on_off = popup = Scene.Sprite("popup");
        // The pop-up starts hidden at scale zero.
        popup.transform.localScale = Vector3.zero;
        small = Scene.Sprite("small_wheel", 5, 0);
        small.AddComponent<BoxCollider>();
        // Clicking the small wheel sends Spiner_Pop_Up to the big wheel.
        tk2dButton button = small.AddComponent<tk2dButton>();
        button.targetObject = wheel;
        button.messageName = "Spiner_Pop_Up";
        s.smalll_spinner_object = small;
        return s;
    }
    /// <summary>
    /// PlayerPrefs key under which the wheel's tick counter is saved.
    /// </summary>
    const string TickKey = "GameManager.Instance.spinner_counter_timer";

    [Fact]
    public void ReadyWheelSpinsToItsAngleRainsCoinsAndLocksForAThousandTicks()
    {
        Scene.Reset();
        GameObject small, popup;
        Spiner s = Wheel(out small, out popup);
        GameObject spin = Scene.Button("spin", s.gameObject, "Spinnner", 0, -3);
        Host.Step();
        // "spinner/1" is the ready sprite and "spinner/2" the locked one.
        Assert.Equal("spinner/1", SpriteOf(s.free_video_spiner));

        Host.Click(spin);
        Assert.Equal("spinner/2", SpriteOf(s.free_video_spiner));
        Assert.False(GameManager.Instance.spinner_rotation_on_off);
        Assert.Contains("ad: unity video", Host.Log);
        // After 4.1 s the angle equals value r = 25r; for example, r = 4 gives 100 degrees.
        Host.Run(4.1f);
        Assert.Equal(25f * s.random_value, s.transform.eulerAngles.z, 2);
        // Running r more seconds should yield 10r to 10r+1 coins; for example, r = 4 gives 40 or
        // 41.
        Host.Run(s.random_value);
        Assert.InRange(Count("coin(Clone)"), 10 * s.random_value, 10 * s.random_value + 1);

        // A click while locked starts no iTween and logs the out-of-bound message instead.
        Host.Click(spin);
        Assert.Null(s.GetComponent<iTween>());
        Assert.Contains("random value is out of bound", Host.Log);
        while (Time.time < 999.5f) Host.Step(0.5f);
        Assert.False(GameManager.Instance.spinner_rotation_on_off);
        Assert.Equal(999, PlayerPrefs.GetInt(TickKey));
        Host.Run(0.5f);
        Assert.True(GameManager.Instance.spinner_rotation_on_off);
        Assert.Equal(0, PlayerPrefs.GetInt(TickKey));
    }

    [Fact]
    public void SavedTicksLockTheWheelUntilAThousandAndTheReArmIsSaved()
    {
        Scene.Reset();
        // A saved count of 998 makes the wheel start locked, and it re-arms about 2 s later.
        PlayerPrefs.SetInt(TickKey, 998);
        GameObject small, popup;
        Spiner s = Wheel(out small, out popup);
        Host.Step();
        Assert.Equal("spinner/2", SpriteOf(s.free_video_spiner));
        Assert.False(GameManager.Instance.spinner_rotation_on_off);
        Host.Run(2f);
        Assert.True(GameManager.Instance.spinner_rotation_on_off);
        Host.Run(3f);

        // After a reload a fresh wheel starts ready, so the reset counter was saved.
        Application.LoadLevel(0);
        Host.Step();
        s = Wheel(out small, out popup);
        Host.Step();
        Assert.Equal("spinner/1", SpriteOf(s.free_video_spiner));
    }

    [Fact]
    public void PopUpTogglesAndCrossRestoresTheSmallWheel()
    {
        Scene.Reset();
        GameObject small, popup;
        Spiner s = Wheel(out small, out popup);
        Host.Step();
        // Opening grows the pop-up to (1, 1, 0) within about a second and disables the small
        // wheel's collider.
        Host.Click(small);
        Host.Run(1.1f);
        Assert.Equal(new Vector3(1, 1, 0), popup.transform.localScale);
        Assert.False(small.GetComponent<BoxCollider>().enabled);
        // The same message sent again closes the pop-up.
        Host.Send(s.gameObject, "Spiner_Pop_Up");
        Host.Run(1.1f);
        Assert.Equal(new Vector3(0, 0, 0), popup.transform.localScale);

        Host.Send(s.gameObject, "Spiner_Pop_Up");
        Host.Run(1.1f);
        // Cross_Button hides the pop-up and re-enables the small wheel so it can open the pop-up
        // again.
        Host.Send(s.gameObject, "Cross_Button");
        Host.Step();
        Assert.Equal(Vector3.zero, popup.transform.localScale);
        Assert.True(small.GetComponent<BoxCollider>().enabled);
        Host.Click(small);
        Host.Run(1.1f);
        Assert.Equal(new Vector3(1, 1, 0), popup.transform.localScale);
    }

    static Winner Slot(out GameObject jumper, out AudioSource[] sounds)
    {
        GameObject slot = Scene.Sprite("slot");
        slot.AddComponent<BoxCollider2D>();
        Winner w = slot.AddComponent<Winner>();
        w.check_component = Scene.Sprite("puzzle");
        // The piece is a child of check_component; the stray test shows that a collider outside it
        // is ignored.
        Scene.Sprite("piece", 1, 1, w.check_component).AddComponent<BoxCollider2D>();
        w.enable_jumper = jumper = Scene.Sprite("jumper");
        jumper.SetActive(false);
        w.audio_sound = Scene.Sprite("sound");
        w.audio_sound1 = Scene.Sprite("sound1");
        sounds = new[] { w.audio_sound.AddComponent<AudioSource>(), w.audio_sound1.AddComponent<AudioSource>() };
        w.Coin_Score = Coin();
        // Coins are expected to appear at this car's position, (4, 2).
        Scene.Sprite("car1", 4, 2);
        return w;
    }

    [Fact]
    public void PieceInItsSlotEnablesTheJumperPlaysAndRainsCoinsOnce()
    {
        Scene.Reset();
        GameObject jumper;
        AudioSource[] sounds;
        Winner w = Slot(out jumper, out sounds);
        GameObject piece = GameObject.Find("piece");
        // The first match should enable the jumper, play both sounds once, remove the piece's
        // collider and log an ad.
        Host.Trigger(piece, w.gameObject);
        Assert.True(jumper.activeSelf);
        Assert.All(sounds, a => Assert.Single(a.played));
        Assert.Null(piece.GetComponent<Collider2D>());
        Assert.Contains("ad: unity video", Host.Log);
        // Three seconds should yield 30 or 31 coins, all at car1's position.
        Host.Run(3f);
        GameObject[] coins = Host.Objects.Where(g => g.name == "coin(Clone)").ToArray();
        Assert.InRange(coins.Length, 30, 31);
        Assert.All(coins, c => Assert.Equal(new Vector3(4, 2, 0), c.transform.position));

        // A second trigger must not replay the sounds.
        Host.Trigger(piece, w.gameObject);
        Assert.All(sounds, a => Assert.Single(a.played));
    }

    [Fact]
    public void PieceFromElsewhereDoesNothing()
    {
        Scene.Reset();
        GameObject jumper;
        AudioSource[] sounds;
        Winner w = Slot(out jumper, out sounds);
        GameObject stray = Scene.Sprite("stray");
        stray.AddComponent<BoxCollider2D>();
        Host.Trigger(stray, w.gameObject);
        Host.Run(1f);
        Assert.False(jumper.activeSelf);
        Assert.All(sounds, a => Assert.Empty(a.played));
        Assert.NotNull(stray.GetComponent<Collider2D>());
        Assert.Equal(0, Count("coin(Clone)"));
    }

    static GameObject Hidden(string name) { GameObject p = Scene.Sprite(name); p.transform.localScale = Vector3.zero; return p; }
    /// <summary>
    /// Hides three service pop-ups and five unlock pop-ups, and gives each of backgrounds two to
    /// six a lock child.
    /// </summary>
    static Final FinalScreen()
    {
        Final f = new GameObject("final").AddComponent<Final>();
        f.pop_up_1 = Hidden("wash");
        f.pop_up_2 = Hidden("repair");
        f.pop_up_3 = Hidden("oil");
        f.unlock_pop_up1 = Hidden("unlock2");
        f.unlock_pop_up2 = Hidden("unlock3");
        f.unlock_pop_up3 = Hidden("unlock4");
        f.unlock_pop_up4 = Hidden("unlock5");
        f.unlock_pop_up5 = Hidden("unlock6");
        for (int i = 2; i <= 6; i++) Scene.Sprite("lock", 0, 0, Scene.Sprite("final_scene" + i));
        return f;
    }
    /// <summary>
    /// The three gauges map to green_Img1, green_Img3 and green_Img4.
    /// </summary>
    static void Gauges(float wash, float repair, float oil)
    {
        GameManager.Instance.green_Img1 = wash;
        GameManager.Instance.green_Img3 = repair;
        GameManager.Instance.green_Img4 = oil;
    }

    [Fact]
    public void BackgroundTwoChargesOnceAndOpensTheFirstLowServicePopUp()
    {
        Scene.Reset();
        GameManager.Instance.carNumber = 3;
        GameManager.Instance.coin_score = 2500;
        // Wash is full, repair is 0.2 and oil is 0, so the first low service is repair: pop_up_2
        // opens and pop_up_1 stays hidden.
        Gauges(1, 0.2f, 0);
        Final f = FinalScreen();
        GameObject bg2 = Scene.Button("bg2", f.gameObject, "Final_Scene2", 0, -4);
        Host.Step();
        // The pop-up sprites follow carNumber 3.
        Assert.Equal("wash_pop_up/3", SpriteOf(f.pop_up_1));
        Assert.Equal("repair_pop_up/3", SpriteOf(f.pop_up_2));
        Assert.Equal("oil_pop_up/3", SpriteOf(f.pop_up_3));

        // 2500 minus the price of 2000 leaves 500; the purchase is saved and the lock hidden.
        Host.Click(bg2);
        Host.Step();
        Assert.Equal(500, GameManager.Instance.coin_score);
        Assert.Equal(1, PlayerPrefs.GetInt("GameManager.Instance.final_scene2"));
        Assert.Equal(Vector3.zero, GameObject.Find("final_scene2").transform.GetChild(0).localScale);
        Assert.Equal(Vector3.one, f.pop_up_2.transform.localScale);
        Assert.Equal(Vector3.zero, f.pop_up_1.transform.localScale);
        Host.Send(f.gameObject, "Cross_Button1");
        Host.Step();
        Assert.Equal(Vector3.zero, f.pop_up_2.transform.localScale);

        // A second click charges nothing but opens the repair pop-up again.
        Host.Click(bg2);
        Host.Step();
        Assert.Equal(500, GameManager.Instance.coin_score);
        Assert.Equal(Vector3.one, f.pop_up_2.transform.localScale);
    }

    [Fact]
    public void ShortCoinsOpenTheUnlockPopUpAndHealthyGaugesLoadLevelThree()
    {
        Scene.Reset();
        // 100 coins is short of background two's price, so its unlock pop-up opens and nothing is
        // charged.
        GameManager.Instance.coin_score = 100;
        Gauges(1, 1, 0);
        Final f = FinalScreen();
        Host.Step();
        Host.Send(f.gameObject, "Final_Scene2");
        Host.Step();
        Assert.Equal(Vector3.one, f.unlock_pop_up1.transform.localScale);
        Assert.Equal(100, GameManager.Instance.coin_score);
        Assert.Equal(0, PlayerPrefs.GetInt("GameManager.Instance.final_scene2"));

        // Prices for backgrounds three to six. One coin short opens the unlock pop-up. The exact
        // price leaves 0, saves the purchase and opens the oil pop-up, since only oil is low.
        int[] prices = { 4000, 6000, 8000, 9000 };
        GameObject[] unlocks = { f.unlock_pop_up2, f.unlock_pop_up3, f.unlock_pop_up4, f.unlock_pop_up5 };
        for (int i = 0; i < 4; i++)
        {
            GameManager.Instance.coin_score = prices[i] - 1;
            Host.Send(f.gameObject, "Final_Scene" + (i + 3));
            Host.Step();
            Assert.Equal(Vector3.one, unlocks[i].transform.localScale);
            Assert.Equal(Vector3.zero, f.pop_up_3.transform.localScale);
            GameManager.Instance.coin_score = prices[i];
            Host.Send(f.gameObject, "Final_Scene" + (i + 3));
            Host.Step();
            Assert.Equal(0, GameManager.Instance.coin_score);
            Assert.Equal(1, PlayerPrefs.GetInt("GameManager.Instance.final_scene" + (i + 3)));
            Assert.Equal(Vector3.one, f.pop_up_3.transform.localScale);
            // Closes the oil pop-up before the next background is tried.
            Host.Send(f.gameObject, "Cross_Button2");
            Host.Step();
        }

        // At 0.5 on every gauge, background six loads level 3 straight away, with no step needed.
        Gauges(0.5f, 0.5f, 0.5f);
        Host.Send(f.gameObject, "Final_Scene6");
        Assert.Equal(3, Application.loadedLevel);
    }
}
