/*
 * Xunit tests that build small Unity scenes through the Scene and Host helpers and check the
 * driving flow: the car moving between five stops, the petrol nozzle, the gauge bars, the thought
 * cloud and the coin counter. Road, Pump, Gauges, Cloud and Coins each begin with Scene.Reset and
 * then create sprites that the components under test find by name, so the tests depend on those
 * names and on the order of the children. Shared inputs and results live on GameManager.Instance
 * and in PlayerPrefs. Fields are set before the first Host.Step so that frame sees them, and
 * Host.Run advances simulated time to check timed behaviour.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests
{
    /// <summary>
    /// Shortcut to the shared GameManager singleton, whose fields the tests set as inputs and read
    /// back as results.
    /// </summary>
    static GameManager G { get { return GameManager.Instance; } }
    /// <summary>
    /// World position of the first object found by name; GameObject.Find returns null for an
    /// unknown name, so the .transform access then throws.
    /// </summary>
    static Vector3 At(string name) { return GameObject.Find(name).transform.position; }
    /// <summary>
    /// Name of the sprite the named object shows; asserts compare it with folder/name strings such
    /// as "car2/3".
    /// </summary>
    static string SpriteOf(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name; }

    // The car (Test_Manue), its parts and templates, stops 1-5 from Car<n>_Stop, popups, bars, camera, buttons.
    static Test_Manue Road(int car = 1, bool slide = false)
    {
        Scene.Reset();
        // carNumber selects which numbered templates (car0<n>, front_Tire<n> and so on) and which
        // Car<n>_Stop row the car uses.
        G.carNumber = car;
        GameObject go = new GameObject("car");
        Test_Manue m = go.AddComponent<Test_Manue>();
        m.tire_Speed = 0.8f;
        // The body gets four child parts; the second test expects child 3 shown and child 2 hidden
        // for car 2.
        GameObject body = Scene.Sprite("car1", 0, 0, go);
        for (int i = 0; i < 4; i++) Scene.Sprite("part", 0, 0, body);
        foreach (string n in new[] { "tire1", "tire2", "emoji_sir", "sticker_use", "bubbles_soup", "nose" }) Scene.Sprite(n, 0, 0, go);
        // The chosen car's templates sit at (car, 2) with scale (car, car, 1), so for car 2 the
        // test sees the body at local (2,2,0) and the tyre at scale (2,2,1).
        foreach (string n in new[] { "car0", "front_Tire", "back_Tire", "emoji_use", "sticker_use", "nose_" }) Scene.Sprite(n + car, car, 2).transform.localScale = new Vector3(car, car, 1);
        m.front_Tire = GameObject.Find("tire1");
        m.back_Tire = GameObject.Find("tire2");
        // The stop row sits at y -3 and its five children at local x 0, 20, 40, 60, 80 with y 1;
        // the car is expected to park on those local positions, e.g. stop 2 at (20,1,0).
        GameObject stops = Scene.Sprite("Car" + car + "_Stop", 0, -3);
        m.stop = new Transform[5];
        for (int i = 0; i < 5; i++)
        {
            Scene.Sprite("s", 20 * i, 1, stops);
            // The separate stop1..stop5 markers go into m.stop; the second test expects stop4 to
            // end up at (60,1,0), the matching child's local position.
            m.stop[i] = Scene.Sprite("stop" + (i + 1)).transform;
            // Only pop_color0 starts at full scale; on arrival at stop 2 it is expected to shrink
            // to (0,0,1) while pop_color1 opens.
            Scene.Sprite("pop_color" + i).transform.localScale = new Vector3(i == 0 ? 1 : 0, i == 0 ? 1 : 0, 1);
        }
        // decoration_process0..2 sit at y 0, -2 and -4 and are the spots the bars are expected to
        // snap to.
        for (int i = 0; i < 3; i++) Scene.Sprite("decoration_process" + i, 0, -2 * i);
        foreach (string n in new[] { "decoration_process", "main_bar_process" })
        {
            // deactive_list[car - 1] carries the slide flag, so Road(2, true) sets it only for car
            // 2; the second test relies on it for the bars sliding in.
            SetActiveAndDeAective bar = Scene.Sprite(n, 0, 9).AddComponent<SetActiveAndDeAective>();
            bar.deactive_list = new bool[4];
            bar.deactive_list[car - 1] = slide;
            // Five child parts per bar; the first test expects only the current stop's child
            // (index 1 at stop 2) to stay active.
            for (int i = 0; i < 5; i++) Scene.Sprite("part", 0, 0, bar.gameObject);
        }
        // An empty camera object found by name; the tests read its local x, 19.22 at stop 2 and
        // 38.44 at stop 3.
        new GameObject("tk2dCamera");
        // Both buttons are wired to the car object with the message names the tests click through.
        Scene.Button("next_Stop", go, "Car_Move_Forward");
        Scene.Button("back_Stop", go, "Car_Move_Backward");
        return m;
    }

    [Fact]
    public void NextDrivesCarAndCameraToNextStopSpinsTyresOpensPopupsSwapsButtonsAndArmsCloud()
    {
        Test_Manue m = Road();
        // One frame lets the component set itself up before the click.
        Host.Step();
        Host.Click(GameObject.Find("next_Stop"));
        // Halfway through the drive the car is between stops, the front tyre has turned, and the
        // button sprites have swapped.
        Host.Run(0.5f);
        Assert.InRange(m.transform.position.x, 5f, 15f);
        Assert.InRange(m.front_Tire.transform.eulerAngles.z, 1f, 359f);
        Assert.Equal("Next_Back_Button/3", SpriteOf("next_Stop"));
        Assert.Equal("Next_Back_Button/1", SpriteOf("back_Stop"));
        Assert.Equal(Vector3.one, GameObject.Find("back_Stop").transform.localScale);

        // At 1.1 s in total the drive has ended: the car sits on stop 2 and the camera is at
        // 19.22.
        Host.Run(0.6f);
        Assert.Equal(new Vector3(20, 1, 0), m.transform.position);
        Assert.Equal(19.22f, GameObject.Find("tk2dCamera").transform.localPosition.x, 3);
        // The tyre angle is captured to show that the tyres stop spinning once the car has
        // arrived.
        float z = m.back_Tire.transform.eulerAngles.z;
        Host.Run(1.1f);
        Assert.Equal(z, m.back_Tire.transform.eulerAngles.z);
        Assert.Equal(new Vector3(0, 0, 1), GameObject.Find("pop_color0").transform.localScale);
        Host.Run(1f);
        Assert.Equal(Vector3.one, GameObject.Find("pop_color1").transform.localScale);
        Transform bar = GameObject.Find("main_bar_process").transform;
        // Child active flags in order: only index 1, the part for the second stop, is shown.
        Assert.Equal(new[] { false, true, false, false, false }, bar.Cast<Transform>().Select(t => t.gameObject.activeSelf));
        Assert.Equal(At("decoration_process0"), bar.position);
        // The cloud is armed only after a further delay: still false at 3.2 s, then true at 5.2 s
        // with its timer at 5.
        Assert.False(G.cloud_pop_up_bool);
        Host.Run(2f);
        Assert.True(G.cloud_pop_up_bool);
        Assert.Equal(5f, G.cloud_pop_up_timer);
    }

    [Fact]
    public void ChosenCarIsDressedSavedStopReopensThereListedCarSlidesBarsInWhichSnapBackOnLeaving()
    {
        Test_Manue m = Road(2, true);
        // Colour 3, tyre 4, the emoji flag and saved stop 3 are set before the first frame, which
        // turns them into the body sprite car2/3 and tyre sprite Tire/tire4.
        G.carColorNumber = 3; G.tireNumber = 4; G.emojies_use_non = true; G.stop_Number = 3;
        Host.Step();
        Transform body = GameObject.Find("car1").transform;
        Assert.Equal("car2/3", SpriteOf("car1"));
        Assert.Equal("Tire/tire4", SpriteOf("tire2"));
        Assert.Equal(new Vector3(2, 2, 0), body.localPosition);
        Assert.Equal(new Vector3(2, 2, 1), GameObject.Find("tire1").transform.localScale);
        Assert.True(body.GetChild(3).GetComponent<SpriteRenderer>().enabled);
        Assert.False(body.GetChild(2).GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(new Vector3(60, 1, 0), At("stop4"));

        // From stop 1 the car drives to the saved stop; after 2.1 s it is on stop 3 at (40,1,0)
        // with the camera at 38.44, twice the 19.22 at stop 2.
        Host.Run(2.1f);
        Assert.Equal(new Vector3(40, 1, 0), m.transform.position);
        Assert.Equal(38.44f, GameObject.Find("tk2dCamera").transform.localPosition.x, 3);
        Host.Run(2f);
        // With sliding on, the main bar reaches decoration_process1 and the other bar has moved
        // away from decoration_process0.
        Assert.Equal(At("decoration_process1"), At("main_bar_process"));
        Assert.NotEqual(At("decoration_process0"), At("decoration_process"));
        // On leaving, the bar that slid in keeps its place, the main bar snaps back to
        // decoration_process0 at once, and the car reaches stop 2 after 1.1 s.
        Host.Click(GameObject.Find("back_Stop"));
        Vector3 left = At("decoration_process");
        Host.Run(0.5f);
        Assert.Equal(left, At("decoration_process"));
        Assert.Equal(At("decoration_process0"), At("main_bar_process"));
        Host.Run(0.6f);
        Assert.Equal(new Vector3(20, 1, 0), m.transform.position);
    }

    [Fact]
    public void PastStopFiveOpensLastPopupUntilAllGaugesFullThenLoadsNineBackFromFirstLoadsOneContinueTwoLoadsSeven()
    {
        Test_Manue m = Road();
        G.stop_Number = 5;
        Host.Step();
        // 4.1 s is enough to drive from stop 1 to stop 5 at (80,1,0).
        Host.Run(4.1f);
        Assert.Equal(new Vector3(80, 1, 0), m.transform.position);
        Assert.Null(GameObject.Find("pop_color4").GetComponent<Enable_PopUp1>());
        // On stop 5, next adds Enable_PopUp1 to the last popup and leaves level 0 loaded while the
        // gauges are not all full.
        Host.Click(GameObject.Find("next_Stop"));
        Assert.NotNull(GameObject.Find("pop_color4").GetComponent<Enable_PopUp1>());
        Assert.Equal(0, Application.loadedLevel);
        // Once all five gauges are set to 1, the same click loads level 9.
        G.green_Img1 = G.green_Img2 = G.green_Img3 = G.green_Img4 = G.green_Img5 = 1;
        Host.Click(GameObject.Find("next_Stop"));
        Assert.Equal(9, Application.loadedLevel);

        // Each Road call rebuilds the scene; back on stop 1 loads level 1, and Continue_2 with
        // imageNumber 2 loads level 7.
        Road();
        Host.Step();
        Host.Click(GameObject.Find("back_Stop"));
        Assert.Equal(1, Application.loadedLevel);

        Road();
        G.imageNumber = 2;
        Host.Step();
        Host.Send(GameObject.Find("car"), "Continue_2");
        Assert.Equal(7, Application.loadedLevel);
    }

    // The petrol scene's car, the templates of the chosen car, the nozzle "nul" and its resting spot.
    internal static GameObject Pump(int car)
    {
        Scene.Reset();
        G.carNumber = car;
        // Sprites the pump scene reads by name; the car<n> templates at (3,1) set where the hole
        // and the drop spot are expected.
        foreach (string n in new[] { "car1", "tire1", "tire2", "sticker_use", "emoji_sir", "hole" }) Scene.Sprite(n);
        foreach (string n in new[] { "car0", "front_Tire", "back_Tire", "emoji_use", "sticker_use", "hole", "null_position" }) Scene.Sprite(n + car, 3, 1);
        // null_position11 at (-6,0) matches the nozzle's start, the place it is expected to return
        // to.
        Scene.Sprite("null_position11", -6, 0);
        Petrol_Pump_Scene p = new GameObject("Petrol_Pump_Scene").AddComponent<Petrol_Pump_Scene>();
        p.Particles1 = Scene.Particles("Particles1");
        p.Particles3 = Scene.Particles("Particles3");
        // Coin prefab and particle templates whose clones are expected to appear at the hole after
        // pumping.
        p.Coin_Score = Host.Prefab("Coin");
        GameObject nul = Scene.Sprite("nul", -6, 0);
        nul.AddComponent<Drag22>();
        return nul;
    }

    [Fact]
    public void NozzleDroppedOnChosenCarsSpotPumpsOnceAndPaysThreeSecondsLater()
    {
        GameObject nul = Pump(2);
        Host.Step();
        Assert.Equal("car2/1", SpriteOf("car1"));
        Assert.Equal(new Vector3(3, 1, 0), At("hole"));
        // The drag component is expected to take null_position<carNumber> as its target.
        Assert.Same(GameObject.Find("null_position2"), nul.GetComponent<Drag22>().fixed_position);

        // The drag ends at (3.3, 1.2), close enough to the spot that the nozzle snaps to (3,1,0).
        Host.Drag(nul, new Vector3(-6, 0, 0), new Vector3(-1, 0, 0), new Vector3(3.3f, 1.2f, 0));
        Assert.Equal(new Vector3(3, 1, 0), nul.transform.position);
        // Payment comes about three seconds after the drop: gauge 4 is still 0 at 2.9 s and 1 at
        // 3.1 s, saved under green_image4.
        Host.Run(2.9f);
        Assert.Equal(0f, G.green_Img4);
        Host.Run(0.2f);
        Assert.Equal(1f, G.green_Img4);
        Assert.Equal(1f, PlayerPrefs.GetFloat("green_image4"));
        Assert.Equal(new Vector3(-6, 0, 0), nul.transform.position);
        Assert.Equal(Vector3.zero, GameObject.Find("hole").transform.localScale);
        Assert.Equal(new Vector3(3, 1, 0), At("Coin(Clone)"));
        Assert.Equal(new Vector3(3, 1, 0), At("Particles1(Clone)"));
        Assert.NotNull(GameObject.Find("Particles3(Clone)"));

        // A second drop after payment must not pay again, so exactly one coin clone exists.
        Host.Drag(nul, new Vector3(-6, 0, 0), new Vector3(3, 1, 0));
        Host.Run(3.1f);
        Assert.Single(Host.Objects, g => g.name == "Coin(Clone)");
    }

    [Fact]
    public void NozzleDroppedOffTheSpotGoesBackUnpaidAndPumpingNeverLowersAFullerTank()
    {
        GameObject nul = Pump(1);
        Host.Step();
        // A gauge above 1 checks that pumping does not lower it back to 1.
        G.green_Img4 = 1.5f;
        // (1.5,1) is 1.5 units from the spot, too far: the nozzle goes back, no coin appears, and
        // the hole keeps its scale.
        Host.Drag(nul, new Vector3(-6, 0, 0), new Vector3(1.5f, 1, 0));
        Assert.Equal(new Vector3(-6, 0, 0), nul.transform.position);
        Host.Run(3.2f);
        Assert.Null(GameObject.Find("Coin(Clone)"));
        Assert.Equal(Vector3.one, GameObject.Find("hole").transform.localScale);

        Host.Drag(nul, new Vector3(-6, 0, 0), new Vector3(3, 1, 0));
        Host.Run(3.1f);
        Assert.NotNull(GameObject.Find("Coin(Clone)"));
        Assert.Equal(1.5f, G.green_Img4);
    }

    // The five gauge bars, the car the coins rain from, and the petrol arrow.
    static Green_Img Gauges(params float[] saved)
    {
        Scene.Reset();
        // saved needs at least four values, which seed gauges 1-4 through PlayerPrefs
        // green_image1..4; gauge five is not seeded.
        for (int i = 0; i < 4; i++) PlayerPrefs.SetFloat("green_image" + (i + 1), saved[i]);
        for (int i = 1; i <= 5; i++) Scene.Sprite("green_Img" + i);
        Scene.Sprite("car1", 4, 2);
        GameObject go = new GameObject("gauges");
        go.transform.localScale = new Vector3(0.5f, 1, 1);
        Green_Img g = go.AddComponent<Green_Img>();
        g.Coin_Score = Host.Prefab("Coin");
        g.petrol_arrow_off = Scene.Sprite("arrow");
        // Host.Step runs the first frame, so the returned component has already read the saved
        // values.
        Host.Step();
        return g;
    }
    /// <summary>
    /// Local scale of gauge bar i; its y is the gauge level.
    /// </summary>
    static Vector3 Bar(int i) { return GameObject.Find("green_Img" + i).transform.localScale; }

    [Fact]
    public void GaugeAtEightTenthsBecomesFullIsSavedRainsCoinsAsksItsAdAndFillsGaugeFive()
    {
        // A saved 0.8 in gauge 4 is raised to 1 on load, saved back, and logs an ad request.
        Green_Img g = Gauges(1, 1, 1, 0.8f);
        Assert.Equal(1f, G.green_Img4);
        Assert.Equal(1f, PlayerPrefs.GetFloat("green_image4"));
        Assert.Contains("ad: unity video", Host.Log);
        Assert.Equal(new Vector3(0.5f, 1, 0), Bar(1));
        Assert.Equal(0f, Bar(5).y);
        Host.Run(3f);
        // About thirty coins rain from car1's position (4,2,0) within three seconds, after which
        // gauge five fills.
        Assert.InRange(Host.Objects.Count(o => o.name == "Coin(Clone)" && o.transform.position == new Vector3(4, 2, 0)), 30, 31);
        Assert.Equal(1f, Bar(4).y);
        Assert.Equal(1f, Bar(5).y);
        Assert.Equal(1f, G.green_Img5);
        Assert.False(g.petrol_arrow_off.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void NegativeGaugeIsClampedAndSavedGaugeFiveStaysEmptyPetrolArrowOnlyBelowSixTenths()
    {
        // -0.5 is clamped to 0 and saved, and bar 1's y mirrors 0.4.
        Green_Img g = Gauges(0.4f, 1, -0.5f, 0.5f);
        SpriteRenderer arrow = g.petrol_arrow_off.GetComponent<SpriteRenderer>();
        Assert.Equal(0f, G.green_Img3);
        Assert.Equal(0f, PlayerPrefs.GetFloat("green_image3"));
        Assert.Equal(new Vector3(0.5f, 0.4f, 0), Bar(1));
        Assert.Equal(0f, Bar(3).y);
        Assert.Equal(0f, Bar(5).y);
        // The arrow shows only while arrow_pertrol_need is set and gauge 4 is below 0.6; at
        // exactly 0.6 it is hidden.
        Assert.True(arrow.enabled);
        G.arrow_pertrol_need = false;
        Host.Step();
        Assert.False(arrow.enabled);
        G.arrow_pertrol_need = true;
        G.green_Img4 = 0.6f;
        Host.Step();
        Assert.False(arrow.enabled);
        Assert.Empty(Host.Objects.Where(o => o.name == "Coin(Clone)"));
    }

    // The cloud, Car1_Stop's five stops, and the car parked where Test_Manue puts stop 3 (its child's local position).
    static Cloud_Pop_up Cloud(params float[] gauges)
    {
        Scene.Reset();
        // These gauge values feed the GameManager fields the cloud picks its sprite from.
        G.green_Img1 = gauges[0]; G.green_Img2 = gauges[1]; G.green_Img3 = gauges[2]; G.green_Img4 = gauges[3];
        GameObject stops = Scene.Sprite("Car1_Stop", 0, -3);
        // Stops at local (0,1) to (80,1); the car at (40,1,0) matches stop 3.
        for (int i = 0; i < 5; i++) Scene.Sprite("s", 20 * i, 1, stops);
        GameObject go = Scene.Sprite("cloud");
        go.transform.localScale = Vector3.zero;
        // The Animator starts disabled so the test can see the cloud switch it on.
        go.AddComponent<Animator>().enabled = false;
        Cloud_Pop_up c = go.AddComponent<Cloud_Pop_up>();
        c.Car_stops = new[] { stops };
        c.positions = new Transform[5];
        c.Green_Img_Array = new float[4];
        c.car = new GameObject("car").transform;
        c.car.position = new Vector3(40, 1, 0);
        Host.Step();
        return c;
    }

    [Fact]
    public void ArmedCloudOnAStopShowsCountsDownHidesAndReturnsWithTheLowestGaugesCloud()
    {
        Cloud_Pop_up c = Cloud(0.6f, 0.2f, 0.8f, 0.4f);
        Assert.Equal(Vector3.zero, c.transform.localScale);
        // The arming flag plus a 5 s timer: on the next frame the cloud shows, animates and clears
        // the flag.
        G.cloud_pop_up_bool = true;
        G.cloud_pop_up_timer = 5;
        Host.Step();
        Assert.Equal(Vector3.one, c.transform.localScale);
        Assert.True(c.GetComponent<Animator>().enabled);
        Assert.False(G.cloud_pop_up_bool);
        // The timer counts down in whole seconds, 4 after 1.5 s and 0 after 5.5 s, and the cloud
        // hides a second later.
        Host.Run(1.5f);
        Assert.Equal(4f, G.cloud_pop_up_timer);
        Host.Run(4f);
        Assert.Equal(0f, G.cloud_pop_up_timer);
        Assert.Equal(Vector3.one, c.transform.localScale);
        Host.Run(1f);
        Assert.Equal(Vector3.zero, c.transform.localScale);
        Assert.False(c.GetComponent<Animator>().enabled);
        Host.Run(2f);
        Assert.False(G.cloud_pop_up_bool);
        // Between two and three seconds after hiding, the cloud returns with thinking_clouds/2,
        // gauge 2 being lowest at 0.2, and its timer reset to 5.
        Host.Run(1f);
        Assert.Equal(Vector3.one, c.transform.localScale);
        Assert.Equal("thinking_clouds/2", SpriteOf("cloud"));
        Assert.Equal(5f, G.cloud_pop_up_timer);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void CloudStaysHiddenAwayFromStopsAndPicksFiveWhenAllFullElseTheSingleLowest()
    {
        Cloud_Pop_up c = Cloud(1, 1, 1, 1);
        // (41,1,0) is not on a stop, so the cloud stays hidden and the flag stays set.
        c.car.position = new Vector3(41, 1, 0);
        Host.Send(c.gameObject, "cloud_pop_up_enable_again");
        Assert.Equal("thinking_clouds/5", SpriteOf("cloud"));
        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, c.transform.localScale);
        Assert.True(G.cloud_pop_up_bool);

        // Gauge 2 at 0.2 is the single lowest, chosen over gauge 1 at 0.4.
        G.green_Img1 = 0.4f; G.green_Img2 = 0.2f;
        Host.Step();
        Host.Send(c.gameObject, "cloud_pop_up_enable_again");
        Assert.Equal("thinking_clouds/2", SpriteOf("cloud"));

        // On stop 1 at local (0,1,0) the cloud shows; moving off hides it and resets the timer to
        // 5.
        c.car.position = new Vector3(0, 1, 0);
        Host.Step();
        Assert.Equal(Vector3.one, c.transform.localScale);
        c.car.position = new Vector3(0, 2, 0);
        Host.Run(2f);
        Assert.Equal(Vector3.zero, c.transform.localScale);
        Assert.Equal(5f, G.cloud_pop_up_timer);
    }

    // The counter and where coins fly to.
    static GameObject Coins()
    {
        Scene.Reset();
        // The point the coins fly to.
        Scene.Sprite("coin_position", 5, 5);
        GameObject coin = Host.Prefab("Coin");
        // The coin prefab carries the flying script, so each Instantiate starts a coin.
        coin.AddComponent<Coins_Script>();
        return coin;
    }
    static GameObject Counter()
    {
        // Counter object; ShowScore writes the total into its tk2dTextMesh.
        GameObject go = new GameObject("score");
        go.AddComponent<tk2dTextMesh>();
        go.AddComponent<ShowScore>();
        return go;
    }

    [Fact]
    public void CounterLoadsSavedCoinsAndShowsEachSpawnedCoinAtOnce()
    {
        GameObject coin = Coins();
        // The saved total the counter reads on its first frame.
        PlayerPrefs.SetInt("coin", 7);
        tk2dTextMesh text = Counter().GetComponent<tk2dTextMesh>();
        Host.Step();
        Assert.Equal("7", text.text);
        // With the counter present, a spawned coin shows as 8 in both the text and PlayerPrefs at
        // once, and the clone is gone after about a second.
        GameObject flying = (GameObject)Object.Instantiate(coin, Vector3.zero, Quaternion.identity);
        Host.Step();
        Assert.Equal("8", text.text);
        Assert.Equal(8, PlayerPrefs.GetInt("coin"));
        Host.Run(1.1f);
        // A destroyed UnityEngine.Object compares as false.
        Assert.False(flying);
    }

    [Fact]
    public void CoinSavesTotalOnlyWhenItLandsAndCounterShowsZeroWhenSpent()
    {
        GameObject coin = Coins();
        G.coin_score = 3;
        // The score rises on spawn, but PlayerPrefs is written only when the coin lands at (5,5,0)
        // about a second later.
        GameObject flying = (GameObject)Object.Instantiate(coin, Vector3.zero, Quaternion.identity);
        Host.Step();
        Assert.Equal(4, G.coin_score);
        Host.Run(0.9f);
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        Assert.True(flying);
        Host.Run(0.2f);
        Assert.Equal(4, PlayerPrefs.GetInt("coin"));
        Assert.False(flying);
        Assert.Equal(new Vector3(5, 5, 0), flying.transform.position);

        tk2dTextMesh text = Counter().GetComponent<tk2dTextMesh>();
        Host.Step();
        Assert.Equal("4", text.text);
        // The counter shows 0 for a zero score and saves it.
        G.coin_score = 0;
        Host.Step();
        Assert.Equal("0", text.text);
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
    }
}
