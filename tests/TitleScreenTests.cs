/*
 * Runs the main menu component through one timed pass on a host that steps frames, clicks buttons
 * and records opened URLs. It checks where the three buttons start, that the title grows to full
 * size, that the buttons land in turn with landing bursts, and that the rate and play presses lead
 * where they should.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleScreenTests
{
    [Fact]
    public void TitleScalesInButtonsLandInTurnAndPlayLoadsLevelOne()
    {
        Scene.Reset();
        GameObject title = Scene.Sprite("name", 0, 3);
        // The title starts at zero scale, so the later check for (1,1,0) shows the menu grew only
        // x and y.
        title.transform.localScale = Vector3.zero;
        GameObject manager = new GameObject("Main");
        Main_Manue menu = manager.AddComponent<Main_Manue>();
        menu.Arrays = new[] { Scene.Button("play", manager, "PlayGame", 0, 0), Scene.Button("more", manager, "MoreGame", -3, -2), Scene.Button("rate", manager, "RateGame", 3, -2) };
        menu.tempObjectUse = Host.Prefab("marker");
        menu.Particles1 = Scene.Particles("Particles1");
        menu.Particles2 = Scene.Particles("Particles2");
        menu.Particles3 = Scene.Particles("Particles3");
        menu.Particles4 = Scene.Particles("Particles4");

        Host.Step();
        // After one frame each button sits 10 units off the spot it was placed at: play above,
        // more to the left, rate to the right.
        Assert.Equal(new Vector3(0, 10, 0), menu.Arrays[0].transform.position);
        Assert.Equal(new Vector3(-13, -2, 0), menu.Arrays[1].transform.position);
        Assert.Equal(new Vector3(13, -2, 0), menu.Arrays[2].transform.position);

        Host.Run(3.6f);
        Assert.Equal(new Vector3(1, 1, 0), title.transform.localScale);
        Assert.NotNull(title.GetComponent<LeftArrowEffect>());
        Assert.NotNull(GameObject.Find("Particles4(Clone)"));

        Host.Run(3f);
        Assert.Equal(Vector3.zero, menu.Arrays[0].transform.position);
        Assert.InRange(title.transform.position.x, 0.01f, 0.2f);
        // At 6.6 s play has landed but more has not; by 12.6 s both side buttons rest where they
        // were placed.
        Assert.NotEqual(new Vector3(-3, -2, 0), menu.Arrays[1].transform.position);
        Host.Run(6f);
        Assert.Equal(new Vector3(-3, -2, 0), menu.Arrays[1].transform.position);
        Assert.Equal(new Vector3(3, -2, 0), menu.Arrays[2].transform.position);
        Renderer[] landings = Host.Objects.Where(g => g.name == "Particles3(Clone)").Select(g => g.GetComponent<Renderer>()).ToArray();
        // There is one landing burst per button, each drawn at sorting order 100.
        Assert.Equal(3, landings.Length);
        Assert.All(landings, r => Assert.Equal(100, r.sortingOrder));

        Host.Click(menu.Arrays[2]);
        Assert.Single(Host.OpenedUrls);
        Host.Click(menu.Arrays[0]);
        // Play loads level 1 only after a delay: still level 0 at 1.9 s and level 1 by 2.1 s.
        Host.Run(1.9f);
        Assert.Equal(0, Application.loadedLevel);
        Host.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }
}
