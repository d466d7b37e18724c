/*
 * Runs the truck shop, the image picker, the truck screen, the scene and link buttons and the
 * music object through the test host. Each test calls Scene.Reset, sets only the coins, prefs and
 * GameManager values it needs, and builds the objects a component expects. It wires the
 * component's public fields and steps one frame so start-up runs. It then clicks, sends messages
 * or advances time and checks coins, PlayerPrefs, GameManager fields, sprites, scales and loaded
 * levels. Shop, Picker and TruckScreen are the shared builders.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    static GameObject Find(string name) { return GameObject.Find(name); }
    /// <summary>
    /// Counts copies made by Instantiate, which appends "(Clone)" to the name; for example,
    /// Clones("P4") counts objects named "P4(Clone)".
    /// </summary>
    static int Clones(string name) { return Host.Objects.Count(g => g.name == name + "(Clone)"); }
    /// <summary>
    /// Takes dynamic so one helper can fill the same four particle fields and marker prefab on both
    /// Selection_Script and Scene_5; a field name missing on the target fails at run time rather
    /// than at compile time.
    /// </summary>
    static void Particles(dynamic s)
    {
        s.Particles1 = Scene.Particles("P1"); s.Particles2 = Scene.Particles("P2");
        s.Particles3 = Scene.Particles("P3"); s.Particles4 = Scene.Particles("P4");
        s.tempObjectUse = Host.Prefab("marker");
    }

    /// <summary>
    /// Saves the coin balance under "coin" before the component exists, then steps once so its
    /// start-up runs before any click.
    /// </summary>
    static Selection_Manue Shop(int coins)
    {
        PlayerPrefs.SetInt("coin", coins);
        GameObject go = new GameObject("Selection");
        Selection_Manue s = go.AddComponent<Selection_Manue>();
        s.tk2d = new GameObject("tk2d");
        GameObject[] trucks = Enumerable.Range(1, 4).Select(i => new GameObject("truck" + i)).ToArray();
        s.car1 = trucks[0]; s.car2 = trucks[1]; s.car3 = trucks[2]; s.car4 = trucks[3];
        // The lock sprite is child 0 of each button; tests read its scale, one for locked and zero
        // for unlocked.
        for (int i = 1; i <= 4; i++) Scene.Sprite("lock", 0, 0, Scene.Button("car_button" + i, go, "Car" + i));
        // Only three circles are made, one for each of trucks two to four.
        for (int i = 1; i <= 3; i++) Scene.Sprite("circle" + i);
        Host.Step();
        return s;
    }

    [Fact]
    public void TruckTwoCostsFiveHundredOnceAndIsSelected()
    {
        Scene.Reset();
        // 600 coins covers truck two's price of 500, leaving the 100 that is checked first.
        Selection_Manue s = Shop(600);
        GameObject button = Find("car_button2");
        Host.Click(button);
        Assert.Equal(100, GameManager.Instance.coin_score);
        Assert.Equal(1, PlayerPrefs.GetInt("car2"));
        Assert.Equal(2, GameManager.Instance.carNumber);
        Assert.Equal(2, GameManager.Instance.imageNumber);
        Assert.Equal("selection/2", button.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(Vector3.zero, button.transform.GetChild(0).localScale);
        Assert.True(s.car2.activeSelf && !s.car1.activeSelf && !s.car3.activeSelf);
        // A second click on a truck already owned must not charge again, so the balance stays at
        // 100.
        Host.Click(button);
        Assert.Equal(100, GameManager.Instance.coin_score);
    }

    [Fact]
    public void ShortAndNotOwnedOpensOnlyThatTrucksCircleAndCrossClosesAll()
    {
        Scene.Reset();
        Shop(100);
        // Shrinks circle2 first, so a scale of one afterwards can only come from the click.
        Find("circle2").transform.localScale = Vector3.zero;
        Host.Click(Find("car_button3"));
        Host.Step();
        // Truck three's circle is circle2, because trucks two to four map to circles one to three,
        // so only the middle value is 1.
        Assert.Equal(new[] { 0f, 1f, 0f }, new[] { 1, 2, 3 }.Select(i => Find("circle" + i).transform.localScale.x));
        Assert.Equal(100, GameManager.Instance.coin_score);
        Assert.Equal(0, PlayerPrefs.GetInt("car3"));
        Assert.Equal(1, GameManager.Instance.carNumber);
        Assert.Equal(Vector3.one, Find("car_button3").transform.GetChild(0).localScale);
        Assert.Null(Find("car_button3").GetComponent<SpriteRenderer>().sprite);
        // Cross1 shrinks every circle, not only the one that is open.
        Host.Send(Find("Selection"), "Cross1");
        Host.Step();
        Assert.All(new[] { 1, 2, 3 }, i => Assert.Equal(Vector3.zero, Find("circle" + i).transform.localScale));
    }

    [Fact]
    public void OwnedTruckShowsUnlockedAtStartIsFreeAndTruckOneIsFree()
    {
        Scene.Reset();
        PlayerPrefs.SetInt("car3", 1);
        // Set to 3 to show that start-up resets it to 1 while truck three, already owned, still
        // shows unlocked.
        GameManager.Instance.carNumber = 3;
        Selection_Manue s = Shop(0);
        Assert.Equal(1, GameManager.Instance.carNumber);
        Assert.Equal("selection/3", Find("car_button3").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(Vector3.zero, Find("car_button3").transform.GetChild(0).localScale);
        Assert.Equal(Vector3.one, Find("car_button2").transform.GetChild(0).localScale);
        // Choosing an owned truck selects it without charging, here from a balance of zero.
        Host.Click(Find("car_button3"));
        Assert.Equal(3, GameManager.Instance.carNumber);
        Assert.Equal(0, GameManager.Instance.coin_score);
        Host.Click(Find("car_button1"));
        Assert.Equal(1, GameManager.Instance.carNumber);
        Assert.Equal(1, GameManager.Instance.imageNumber);
        Assert.True(s.car1.activeSelf && !s.car3.activeSelf);
        Assert.Equal("selection/1", Find("car_button1").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void RevealChainLandsCarsTwoThreeFourInTurn()
    {
        Scene.Reset();
        Shop(0);
        AudioSource sound = new GameObject("appearingSound").AddComponent<AudioSource>();
        // The cars start at (0, 9), and each must stay there until the car before it has landed.
        GameObject[] cars = { Scene.Sprite("car2", 0, 9), Scene.Sprite("car3", 0, 9), Scene.Sprite("car4", 0, 9) };
        Vector3[] spots = { new Vector3(1.47f, 1.41f, 0), new Vector3(-2.21f, -1.42f, 0), new Vector3(1.420718f, -1.342232f, 0) };
        // Buttons1 starts the chain; every 2.1 s the next car should be at its spot while the
        // following one has not moved.
        Host.Send(Find("Selection"), "Buttons1");
        for (int i = 0; i < 3; i++)
        {
            Host.Run(2.1f);
            Assert.Equal(spots[i], cars[i].transform.position);
            if (i < 2) Assert.Equal(new Vector3(0, 9, 0), cars[i + 1].transform.position);
        }
        Assert.Equal(4, sound.played.Count);
    }

    static Selection_Script Picker()
    {
        GameObject go = new GameObject("Picker");
        Selection_Script s = go.AddComponent<Selection_Script>();
        Particles(s);
        // The images are laid out 6 units apart on x: 0, 6, 12 and 18.
        s.Arrays = Enumerable.Range(1, 4).Select(i => Scene.Button("image" + i, go, "Image" + i, (i - 1) * 6, 0)).ToArray();
        Scene.Button("button_Next", go, "ImageIndexPlus", 3, -4);
        Scene.Button("button_Back", go, "ImageIndexMinus", -3, -4);
        Host.Step();
        return s;
    }

    [Fact]
    public void BackFromFirstShowsLastAndNextFromLastShowsFirstOnSlotZero()
    {
        Scene.Reset();
        GameObject[] pics = Picker().Arrays;
        // Back on the first image wraps to the last: image one rises to y 20 within about a
        // second, then image four lands at the origin.
        Host.Click(Find("button_Back"));
        Host.Run(1.05f);
        Assert.Equal(20f, pics[0].transform.position.y, 3);
        Host.Run(1.05f);
        Assert.Equal(Vector3.zero, pics[3].transform.position);
        // Next on the last image wraps to the first and swaps the two back.
        Host.Click(Find("button_Next"));
        Host.Run(2.1f);
        Assert.Equal(Vector3.zero, pics[0].transform.position);
        Assert.Equal(20f, pics[3].transform.position.y, 3);
        // Expects three "P4" clones, and every cloned renderer drawn at sortingOrder 100.
        Assert.Equal(3, Clones("P4"));
        Assert.All(Host.Objects.Where(g => g.name.EndsWith("(Clone)") && g.GetComponent<Renderer>()), g => Assert.Equal(100, g.GetComponent<Renderer>().sortingOrder));
    }

    [Fact]
    public void ImageThreeSetsNumberDisablesItsButtonAndLoadsLevel18After2s()
    {
        Scene.Reset();
        // A stale value of 5 must be cleared to 0 by start-up.
        GameManager.Instance.imageNumber = 5;
        Picker();
        Assert.Equal(0, GameManager.Instance.imageNumber);
        GameObject image3 = Find("image3");
        Host.Click(image3);
        Assert.Equal(3, GameManager.Instance.imageNumber);
        // The clicked image's button is disabled so that it cannot fire twice.
        Assert.False(image3.GetComponent<tk2dButton>().enabled);
        // Level 18 loads only after two seconds: it is still level 0 at 1.9 s and loaded by 2.1 s.
        Host.Run(1.9f);
        Assert.Equal(0, Application.loadedLevel);
        Host.Run(0.2f);
        Assert.Equal(18, Application.loadedLevel);
    }

    static Scene_5 TruckScreen()
    {
        GameObject go = new GameObject("Scene5");
        Scene_5 s = go.AddComponent<Scene_5>();
        Particles(s);
        s.Truck_Number = "Truck_2";
        s.Level_Number_Next = 6;
        s.Level_Number_Back = 4;
        // Buttons sit at x = i*2-5, that is -3, -1, 1 and 3 on y -3; these are the landing spots
        // checked later.
        GameObject[] buttons = Enumerable.Range(1, 4).Select(i => Scene.Button("button" + i, go, "Button" + i, i * 2 - 5, -3)).ToArray();
        // Button one starts disabled, and the test expects it enabled again only once the third
        // button has landed.
        buttons[0].GetComponent<tk2dButton>().enabled = false;
        s.LeftRighUpDown = buttons;
        // Arrays holds next and back first, then the four buttons.
        s.Arrays = new[] { Scene.Button("next", go, "Button_Next", 6, -3), Scene.Button("back", go, "Button_Back", -6, -3) }.Concat(buttons).ToArray();
        s.ImageArray = new[] { Scene.Sprite("image1", 0, 1) };
        Scene.Sprite("image1_position", 0, 1);
        Host.Step();
        return s;
    }

    [Fact]
    public void ButtonsLandASecondApartAndButtonTwoSwapsThePictureWhenItLands()
    {
        Scene.Reset();
        GameObject[] b = TruckScreen().LeftRighUpDown;
        // Before anything moves, button one is at x -10 and button four at y -10, so they enter
        // from the left and from below.
        Assert.Equal(new Vector3(-10, 0, 0), b[0].transform.position);
        Assert.Equal(new Vector3(0, -10, 0), b[3].transform.position);
        Assert.Equal(1, GameManager.Instance.imageNumber);
        for (int i = 0; i < 4; i++)
        {
            // The first button lands after just over 2 s and each next one a second later; for
            // example, at i = 1 (3.05 s) button two is at (-1, -3) while button three is not yet
            // at (1, -3).
            Host.Run(i == 0 ? 2.05f : 1f);
            Assert.Equal(new Vector3(i * 2 - 3, -3, 0), b[i].transform.position);
            if (i < 3) Assert.NotEqual(new Vector3(i * 2 - 1, -3, 0), b[i + 1].transform.position);
            Assert.Equal(i >= 2, b[0].GetComponent<tk2dButton>().enabled);
        }
        // One P3 clone is expected for each button that lands.
        Assert.Equal(4, Clones("P3"));
        GameObject image = Find("image1");
        // Button two swaps the picture to "Truck_2/2", built from Truck_Number, within about a
        // second. imageNumber becomes 2 only after the image is back at (0, 1) a second later.
        Host.Click(b[1]);
        Host.Run(1.05f);
        Assert.Equal("Truck_2/2", image.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, GameManager.Instance.imageNumber);
        Host.Run(1f);
        Assert.Equal(new Vector3(0, 1, 0), image.transform.position);
        Assert.Equal(2, GameManager.Instance.imageNumber);
    }

    [Fact]
    public void NextAndBackLoadTheirLevelsAfterTwoSeconds()
    {
        // The scene is rebuilt for each button, so one load cannot affect the other.
        foreach (var (button, level) in new[] { ("next", 6), ("back", 4) })
        {
            Scene.Reset();
            TruckScreen();
            Host.Click(Find(button));
            Host.Run(1.9f);
            Assert.Equal(0, Application.loadedLevel);
            Host.Run(0.2f);
            Assert.Equal(level, Application.loadedLevel);
        }
    }

    [Fact]
    public void SceneButtonMadeAtStartLoadsItsSceneAfterTheDelayWithStopNumber()
    {
        Scene.Reset();
        GameObject go = Scene.Sprite("next");
        NextBack_Buttons b = go.AddComponent<NextBack_Buttons>();
        b.Particles = Scene.Particles("P");
        b.press_Delay = 1.5f; b.sceneNumber = 7; b.stop_Number = 3;
        Host.Step();
        // Start gives the button the main camera as its view camera.
        Assert.Same(Camera.main, go.GetComponent<tk2dButton>().viewCamera);
        Host.Click(go);
        Assert.Equal(1, Clones("P"));
        Host.Run(1.4f);
        Assert.Equal(0, Application.loadedLevel);
        // stop_Number is written only when the delayed load fires at 1.5 s, not at the click.
        Assert.Equal(0, GameManager.Instance.stop_Number);
        Host.Run(0.2f);
        Assert.Equal(7, Application.loadedLevel);
        Assert.Equal(3, GameManager.Instance.stop_Number);
    }

    [Fact]
    public void LinkButtonOpensItsAddress()
    {
        Scene.Reset();
        GameObject go = Scene.Sprite("more");
        // sceneNumber here holds an address string rather than a level index.
        go.AddComponent<NextBack_Buttons2>().sceneNumber = "https://example.com/apps";
        Host.Step();
        Host.Click(go);
        // The click should open the configured address exactly once.
        Assert.Equal(new[] { "https://example.com/apps" }, Host.OpenedUrls);
    }

    [Fact]
    public void OneMusicObjectSurvivesLoadsAndLaterCopiesRemoveThemselves()
    {
        Scene.Reset();
        BgSoundController music = new GameObject("Music").AddComponent<BgSoundController>();
        Host.Step();
        // Loading a level must not destroy the first music object.
        Application.LoadLevel(2);
        Host.Step();
        Assert.True(music);
        // A second controller created later destroys its own object during its first frame.
        GameObject copy = new GameObject("Music");
        copy.AddComponent<BgSoundController>();
        Host.Step();
        Assert.False(copy);
        Application.LoadLevel(3);
        Host.Step();
        Assert.True(music);
        // Instance still points to the first controller after both loads.
        Assert.Same(music, BgSoundController.Instance);
    }
}
