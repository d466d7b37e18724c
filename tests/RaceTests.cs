/*
 * Tests for the race scene, which is built by hand because no scene file is loaded. Build resets
 * the world, saves the repair and oil gauges under green_image3 and green_image4, then calls Race.
 * Race creates the cars, hurdle prefabs, spawner, pedal and pop-ups, and stores the objects the
 * assertions need in the instance fields. Race must run on a reset world or right after a level
 * load, and it ends with one Host.Step so every Start has run. The later facts cover the
 * finish-line gauge bands on their own, and the scenery scroller with the off-screen reload.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Filled in by Race. xUnit makes a new instance for each test, so these never carry over
    /// between tests.
    /// </summary>
    GameObject car, pedal, checks, popRepair, popOil;
    BirdScript1 bird;
    Rigidbody2D body;

    /// <summary>
    /// A sprite with a box collider and a tag, so it can be one side of a Host.Trigger contact.
    /// </summary>
    static GameObject Body(string name, string tag = "Untagged", GameObject parent = null)
    {
        GameObject go = Scene.Sprite(name, 0, 0, parent);
        go.AddComponent<BoxCollider2D>();
        go.tag = tag;
        return go;
    }

    /// <summary>
    /// Builds the hurdle prefab "hurdle"+n with children bar, gap and end, in that order. Child 1
    /// (gap) gets the ColumnScript that scores, and child 2 (end) is tagged Player. The first fact
    /// triggers the gap and then the end by those indices.
    /// </summary>
    static GameObject Hurdle(int n)
    {
        GameObject h = Host.Prefab("hurdle" + n);
        foreach (string part in new[] { "bar", "gap", "end" })
        {
            GameObject p = Host.Prefab(part);
            p.AddComponent<BoxCollider2D>();
            p.transform.SetParent(h.transform, false);
        }
        h.transform.GetChild(1).gameObject.AddComponent<ColumnScript>();
        h.transform.GetChild(2).gameObject.tag = "Player";
        return h;
    }

    /// <summary>
    /// Both gauges default to 1, which counts as full. Passing 0 or below makes the pedal open a
    /// pop-up instead of driving.
    /// </summary>
    void Build(float repair = 1, float oil = 1)
    {
        Scene.Reset();
        PlayerPrefs.SetFloat("green_image3", repair);
        PlayerPrefs.SetFloat("green_image4", oil);
        Race();
    }

    // The race scene's objects; the gauges come from the saved values.
    void Race()
    {
        // These picks appear in the sprite names checked later: car 2 with colour 3 gives
        // "car2/3", tire 4 gives "Tire/tire4", sticker 5 on car 2 gives "q2/5", and emoji 6 gives
        // "cap2/6".
        GameManager gm = GameManager.Instance;
        gm.carNumber = 2; gm.carColorNumber = 3; gm.tireNumber = 4; gm.sticker_Number = 5; gm.emoji_Number = 6;
        // Four inactive objects all named "car1". Only cars[1] gets the physics and scripts, and
        // the first fact asserts it is the single one left active.
        GameObject[] cars = Enumerable.Range(0, 4).Select(i => Body("car1")).ToArray();
        foreach (GameObject c in cars) c.SetActive(false);
        car = cars[1];
        checks = new GameObject("columns_check");
        body = car.AddComponent<Rigidbody2D>();
        // The car starts frozen on X. A successful pedal press clears this to None, and the stop
        // button puts it back.
        body.constraints = RigidbodyConstraints2D.FreezePositionX;
        bird = car.AddComponent<BirdScript1>();
        bird.tire1 = Scene.Sprite("tire1", 0, 0, car).AddComponent<WheelJoint2D>();
        bird.tire2 = Scene.Sprite("tire2", 0, 0, car).AddComponent<WheelJoint2D>();
        bird.forwardSpeed = 100;
        bird.Coin_Score = Host.Prefab("coin");
        bird.check_component = checks;
        Scene.Sprite("sticker_use", 0, 0, car);
        Scene.Sprite("emoji_sir", 0, 0, car);
        // This upForce is the force the key-press check reads back as (0, 200).
        car.AddComponent<BirdScript>().upForce = 200;
        car.AddComponent<collisiont_reset_game>().check_component = checks;
        // Seven hurdle prefabs are registered as the "Hardles" resource.
        Host.AddResource("Hardles", Enumerable.Range(0, 7).Select(Hurdle).ToArray());
        GameObject spawner = new GameObject("spawner");
        // The first spawned hurdle appears exactly at (20, 1, 0) under columns_check.
        spawner.transform.position = new Vector3(20, 1, 0);
        ColumnSpawnScript column = spawner.AddComponent<ColumnSpawnScript>();
        column.columns_check = checks;
        Winner1 winner = car.AddComponent<Winner1>();
        winner.check_component = checks;
        winner.column = column;
        new GameObject("Control").AddComponent<GameControlScript>();
        // The follower keeps 4 units ahead of the car: with the car at x = 30 it sits at 34.
        new GameObject("BirdFollower").AddComponent<CameraFollow>().xOffset = 4;
        new GameObject("sound_race").AddComponent<AudioSource>();
        Scene.Button("replay", null, "");
        Scene.Button("stopButton", null, "StopTheCar");
        pedal = new GameObject("pedal");
        Accelartor accel = pedal.AddComponent<Accelartor>();
        accel.car1 = cars[0]; accel.car2 = car; accel.car3 = cars[2]; accel.car4 = cars[3];
        accel.pop_up_1 = popRepair = Scene.Sprite("repair");
        accel.pop_up_2 = popOil = Scene.Sprite("oil");
        // Zero scale means a pop-up is hidden. The tests read a scale of one as shown.
        popRepair.transform.localScale = popOil.transform.localScale = Vector3.zero;
        Host.Step();
    }

    /// <summary>
    /// Returns the name of the sprite on the object with this name. It throws if the object, its
    /// renderer or its sprite is missing.
    /// </summary>
    static string Sprite(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name; }

    [Fact]
    public void PedalDrivesTheChosenCarPastHurdlesToTheFinish()
    {
        Build();
        // A null target and an empty message on "replay" are then expected to point at the driven
        // car.
        Assert.Single(Host.Objects.Where(g => g.name == "car1" && g.activeSelf), car);
        Assert.Equal("car2/3 Tire/tire4 Tire/tire4 q2/5 cap2/6 repair_pop_up/2 oil_pop_up/2",
            string.Join(" ", new[] { "car1", "tire1", "tire2", "sticker_use", "emoji_sir", "repair", "oil" }.Select(Sprite)));
        Assert.Same(bird, pedal.GetComponent<Accelartor>().birdScript);
        Assert.Same(car, GameObject.Find("replay").GetComponent<tk2dButton>().targetObject);
        AudioSource sound = GameObject.Find("sound_race").GetComponent<AudioSource>();

        // Holding the pedal for one second releases the car, starts the race sound and turns on
        // both wheel motors at speed -102 and torque 10000.
        car.transform.position = new Vector3(30, 0, 0);
        Host.Send(pedal, "OnMouseDown");
        Host.Run(1f);
        Assert.Equal(34f, GameObject.Find("BirdFollower").transform.position.x);
        Assert.Equal(RigidbodyConstraints2D.None, body.constraints);
        Assert.True(sound.isPlaying);
        Assert.Equal(-102f, bird.tire2.motor.motorSpeed, 2);
        Assert.Equal(10000f, bird.tire1.motor.maxMotorTorque);
        Assert.True(bird.tire1.useMotor && bird.tire2.useMotor);
        // After release the motors wind down: they are still on at -10 after 0.9 s, and both are
        // off, with a speed between 0 and 2, after another 0.2 s.
        Host.Send(pedal, "OnMouseUp");
        Host.Run(0.9f);
        Assert.False(sound.isPlaying);
        Assert.Equal(-10f, bird.tire1.motor.motorSpeed, 2);
        Assert.True(bird.tire1.useMotor);
        Host.Run(0.2f);
        Assert.False(bird.tire1.useMotor || bird.tire2.useMotor);
        Assert.InRange(bird.tire1.motor.motorSpeed, 0f, 2f);

        // Passing the gap scores 1. Touching the end spawns a second hurdle and two coin clones.
        // The first hurdle survives 4.9 s and is gone by 5.1 s, and Unity's bool conversion reads
        // a destroyed object as false.
        Transform first = checks.transform.GetChild(0);
        Assert.Equal(new Vector3(20, 1, 0), first.position);
        Host.Trigger(car, first.GetChild(1).gameObject);
        Assert.Equal(1, GameControlScript.current.score);
        Host.Trigger(car, first.GetChild(2).gameObject);
        Assert.Equal(2, checks.transform.childCount);
        Assert.Equal(2, Host.Objects.Count(g => g.name == "coin(Clone)"));
        Host.Run(4.9f);
        Assert.True(first);
        Host.Run(0.2f);
        Assert.False(first);
        Assert.Equal(1, checks.transform.childCount);

        // A key press with velocity (3, -5) applies (0, upForce), keeps x and sets y to 4.
        body.velocity = new Vector2(3, -5);
        Input.anyKeyDown = true;
        Host.Run(0.1f);
        Assert.Equal(new Vector2(0, 200), body.appliedForce);
        Assert.Equal(new Vector2(3, 4), body.velocity);

        // The stop button freezes X again, sets speed 0 and torque 100000 with the motors left on.
        Host.Click(GameObject.Find("stopButton"));
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX, body.constraints);
        Assert.Equal(0f, bird.tire1.motor.motorSpeed);
        Assert.Equal(100000f, bird.tire2.motor.maxMotorTorque);
        Assert.True(bird.tire1.useMotor && bird.tire2.useMotor);

        // Crossing a Finish-tagged line lowers the repair gauge from 1 to 0.8, and 0.2 s later the
        // pedal has been destroyed.
        Host.Trigger(car, Body("line", "Finish"));
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("green_image3"), 5);
        Host.Run(0.2f);
        Assert.False(pedal);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void RefuelledAtThePumpTheRaceDrivesInsteadOfAskingForOil()
    {
        // Drags the pump's nul object and waits for the pump to finish. It then loads level 9 and
        // calls Race without Scene.Reset, so the values the pump saved are still there. Only the
        // repair gauge is set directly.
        GameObject nul = DrivingTests.Pump(2);
        PlayerPrefs.SetFloat("green_image3", 1);
        Host.Step();
        Host.Drag(nul, new Vector3(-6, 0, 0), new Vector3(3, 1, 0));
        Host.Run(3.1f);
        Application.LoadLevel(9);
        Host.Step();
        Race();
        Host.Send(pedal, "OnMouseDown");
        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, popOil.transform.localScale);
        Assert.True(bird.tire1.useMotor && bird.tire2.useMotor);
    }

    [Theory]
    [InlineData(-0.2f, 1f, true)]
    [InlineData(0f, 0f, true)]
    [InlineData(1f, 0f, false)]
    public void AnEmptyRepairOrOilGaugeOpensItsPopUpAndTheCarStays(float repair, float oil, bool repairShown)
    {
        Build(repair, oil);
        // The rows give repair below zero (repair pop-up), both at 0 (only repair is shown, so
        // repair is checked ahead of oil) and oil at 0 (oil pop-up).
        GameObject shown = repairShown ? popRepair : popOil, hidden = repairShown ? popOil : popRepair;
        Host.Send(pedal, "OnMouseDown");
        Host.Run(0.5f);
        Assert.Equal(Vector3.one, shown.transform.localScale);
        Assert.Equal(Vector3.zero, hidden.transform.localScale);
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX, body.constraints);
        Assert.Equal(0f, bird.tire1.motor.motorSpeed);
        Assert.False(bird.tire1.useMotor);
        Host.Send(pedal, "OnMouseUp");
        // Cross_Button closes the repair pop-up and Cross_Button1 closes the oil one. The Step
        // lets the close take effect.
        Host.Send(pedal, repairShown ? "Cross_Button" : "Cross_Button1");
        Host.Step();
        Assert.Equal(Vector3.zero, shown.transform.localScale);
    }

    [Theory]
    [InlineData(0.3f, 0f, "2,4,6,8", 0f)]
    [InlineData(0.5f, 0.3f, "22,4,6,8", 0.2f)]
    [InlineData(0.7f, 0.5f, "22,44,6,8", 0.6f)]
    [InlineData(0.9f, 0.7f, "22,44,66,8", 0.8f)]
    [InlineData(1f, 0.8f, "9,9,9,9", 0.5f)]
    [InlineData(0.1f, -0.1f, "9,9,9,9", 0.5f)]
    public void FinishLowersEveryGaugeOnceIntoItsBand(float saved, float after, string tiers, float fill)
    {
        Scene.Reset();
        GameManager gm = GameManager.Instance;
        // Sets every int GameManager field whose name starts with green_image to 9, and every
        // fill_amount field to 0.5. Any tier or fill the finish does not rewrite then reads back
        // as exactly these values.
        foreach (var f in typeof(GameManager).GetFields().Where(f => f.Name.StartsWith("green_image") && f.FieldType == typeof(int)))
            f.SetValue(gm, 9);
        foreach (var f in typeof(GameManager).GetFields().Where(f => f.Name.StartsWith("fill_amount")))
            f.SetValue(gm, 0.5f);
        // All four gauges start at the same saved value. Each row gives its band: 0.3 goes to 0,
        // 0.5 to 0.3, 0.7 to 0.5 and 0.9 to 0.7. The rows 1 → 0.8 and 0.1 → -0.1 leave tiers at 9
        // and fills at 0.5.
        for (int g = 1; g <= 4; g++) PlayerPrefs.SetFloat("green_image" + g, saved);
        GameObject finish = Body("finish");
        // The object uses itself as check_component.
        finish.AddComponent<collisiont_reset_game>().check_component = finish;
        Host.Step();
        // An untagged contact comes first, to show that only the Finish-tagged one lowers the
        // gauges, and only once.
        Host.Trigger(finish, Body("post"));
        Host.Trigger(finish, Body("line", "Finish"));
        for (int g = 1; g <= 4; g++) Assert.Equal(after, PlayerPrefs.GetFloat("green_image" + g), 5);
        // For each gauge, the four ints under green_imageN_2f, _4f, _6f and _8f are joined with
        // commas. All four gauges must show the same tiers.
        Assert.Equal(string.Join(";", Enumerable.Repeat(tiers, 4)), string.Join(";", Enumerable.Range(1, 4).Select(g =>
            string.Join(",", new[] { 2, 4, 6, 8 }.Select(t => PlayerPrefs.GetInt("green_image" + g + "_" + t + "f"))))));
        foreach (string key in new[] { "fill_amount_engine_circle", "fill_amount_battery_circle", "fill_amount_petrol_circle", "wireframe_current_value" })
            Assert.Equal(fill, PlayerPrefs.GetFloat(key), 5);
    }

    [Fact]
    public void SceneryJumpsAheadAndLeavingTheViewReloads()
    {
        Scene.Reset();
        // Triggering the scroller moves Scenery by 54.6 on x (10 becomes 64.6, y kept) and
        // Scenery1 from 0 to 54.6. It leaves the untagged post in place and mirrors bg1 on x.
        GameObject scroller = Body("scroller"), bg = Scene.Sprite("bg1"), hill = Body("hill", "Scenery"), cloud = Body("cloud", "Scenery1"), post = Body("post");
        scroller.AddComponent<ScrollScript>();
        hill.transform.position = new Vector3(10, 2, 0);
        foreach (GameObject piece in new[] { hill, cloud, post }) Host.Trigger(scroller, piece);
        Assert.Equal(new Vector3(64.6f, 2, 0), hill.transform.position);
        Assert.Equal(new Vector3(54.6f, 0, 0), cloud.transform.position);
        Assert.Equal(Vector3.zero, post.transform.position);
        Assert.Equal(new Vector3(-1, 1, 1), bg.transform.localScale);
        GameObject car = Body("car");
        car.AddComponent<Screen_OutSide_Hide_Object1>();
        // When the car leaves the view the scene reloads. The test sees this as the scroller no
        // longer existing.
        Host.Send(car, "OnBecameInvisible");
        Assert.False(scroller);
    }
}
