/*
 * Tests the five shop scripts (tires, two colour shops, stickers and emojis), each built into the
 * same scene by Shop using reflection. Ownership is saved as PlayerPrefs flag+index. A paid pick
 * is charged once when coins cover the price and refused otherwise, and later picks of an owned
 * item are free. Pick stands in for a UI click by selecting the button in the EventSystem before
 * sending the handler its index. The remaining facts check where each item lands on car1's slot
 * children, the first-time coin rewards that raise the gauges, and the navigation handlers.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class ShopTests
{
    static GameManager Gm { get { return GameManager.Instance; } }
    static Transform Car { get { return GameObject.Find("car1").transform; } }
    static SpriteRenderer Slot(int i) { return Car.GetChild(i).GetComponent<SpriteRenderer>(); }
    /// <summary>
    /// Scale of the badge under button i. Zero means the item is owned.
    /// </summary>
    static Vector3 Badge(MonoBehaviour shop, int i) { return shop.transform.GetChild(i).GetChild(0).localScale; }
    /// <summary>
    /// Each reward spawns one "Coin(Clone)".
    /// </summary>
    static int Coins() { return Host.Objects.Count(g => g.name == "Coin(Clone)"); }
    static void NoException() { Assert.DoesNotContain(Host.Log, l => l.Contains("Exception")); }

    /// <summary>car1 with four slots, the sounds and colour swatches, and a shop with n buttons each wearing a badge.</summary>
    static MonoBehaviour Shop(Type type, int n, int coins)
    {
        GameObject car = Scene.Sprite("car1", 2, 1);
        // Car1's slot children, in index order: 0 and 1 take the tire sprites, 2 the sticker and 3
        // the emoji.
        for (int i = 0; i < 4; i++) Scene.Sprite("slot" + i, i, -1, car);
        foreach (string s in new[] { "actionCompleteSound1", "actionCompleteSound2", "bloreSound" }) new GameObject(s).AddComponent<AudioSource>();
        // The swatches are named color11, color22 … color1010, with red = i/10. Picking index 3
        // therefore reads color44, whose red is 0.4.
        for (int i = 1; i <= 10; i++) Scene.Sprite("color" + i + i).GetComponent<SpriteRenderer>().color = new Color(i / 10f, 0, 0, 1);
        GameObject go = new GameObject("shop");
        for (int i = 0; i < n; i++) Scene.Sprite("badge", 0, 0, Scene.Sprite("button" + i, 0, 0, go));
        MonoBehaviour shop = (MonoBehaviour)go.AddComponent(type);
        // Set skips fields the type lacks, so one builder serves all five shop types.
        foreach (string p in new[] { "Particles1", "Particles2", "Particles3", "Particles4" }) Set(shop, p, Scene.Particles(p));
        Set(shop, "tire_sprites", Enumerable.Range(1, n).Select(i => new Sprite { name = "inspector" + i }).ToArray());
        Set(shop, "image_use", new GameObject[n]);
        Set(shop, "cloud_pop_up", Scene.Sprite("cloud"));
        Set(shop, "Coin_Score", Host.Prefab("Coin"));
        Gm.coin_score = coins;
        return shop;
    }
    static void Set(object o, string field, object v) { var f = o.GetType().GetField(field); if (f != null) f.SetValue(o, v); }

    /// <summary>A UI button click: the button is selected, then its handler gets the button's index.</summary>
    static void Pick(MonoBehaviour shop, string method, int index)
    {
        // The button is selected first, so a handler that reads EventSystem.current sees the
        // clicked button.
        EventSystem.current.currentSelectedGameObject = shop.transform.GetChild(index).gameObject;
        Host.Send(shop.gameObject, method, index);
    }

    [Theory]
    [InlineData(typeof(Forth_Script), 10, 9, 400, "tire_pref", "tireNumber")]
    [InlineData(typeof(Five_Scene), 10, 6, 200, "color", "carColorNumber")]
    [InlineData(typeof(Five_Scene1), 10, 4, 100, "color", "carColorNumber")]
    [InlineData(typeof(Stickers_Script), 11, 10, 400, "sticker", "sticker_Number")]
    [InlineData(typeof(Emojies), 15, 14, 900, "emoji", "emoji_Number")]
    public void PaidItemChargedOnceRefusedWhenShortFreeWhenOwned(Type type, int n, int index, int price, string flag, string number)
    {
        Scene.Reset();
        // Item 3 is pre-owned, so Tire3 is free and its badge is hidden from the start.
        // Five_Scene1 skips that badge check.
        PlayerPrefs.SetInt(flag + 3, 1);
        MonoBehaviour shop = Shop(type, n, price - 1);
        Host.Step();
        Func<int> picked = () => (int)typeof(GameManager).GetField(number).GetValue(Gm);
        // For example, index 9 calls Tire10.
        string method = "Tire" + (index + 1);
        if (type != typeof(Five_Scene1)) Assert.Equal(Vector3.zero, Badge(shop, 3));
        Assert.Equal(Vector3.one, Badge(shop, 4));

        // At price − 1 coins the paid item is refused: the choice stays 3, the coins are
        // unchanged, no flag is saved and the badge remains.
        Pick(shop, "Tire3", 2);
        Assert.Equal(3, picked());
        // A blank folder name keeps the wheels set in the inspector.
        if (type == typeof(Forth_Script)) Assert.Equal("inspector3", Slot(0).sprite.name);
        Pick(shop, method, index);
        Assert.Equal(3, picked());
        Assert.Equal(price - 1, Gm.coin_score);
        Assert.Equal(0, PlayerPrefs.GetInt(flag + index));
        Assert.Equal(Vector3.one, Badge(shop, index));

        // With price + 5 coins, the first pick charges the price. The repeat pick is free, leaving
        // 5 coins.
        Gm.coin_score = price + 5;
        Pick(shop, method, index);
        Pick(shop, method, index);
        Assert.Equal(index + 1, picked());
        Assert.Equal(5, Gm.coin_score);
        Assert.Equal(1, PlayerPrefs.GetInt(flag + index));
        Assert.Equal(Vector3.zero, Badge(shop, index));

        // With no coins, switching to the pre-owned item and back still works.
        Gm.coin_score = 0;
        Pick(shop, "Tire3", 2);
        Pick(shop, method, index);
        Assert.Equal(index + 1, picked());
        Assert.Equal(0, Gm.coin_score);
        NoException();
    }

    [Fact]
    public void FourthWheelBoughtWith120CoinsFifthRefusedAt70CloudClosedEitherWay()
    {
        Scene.Reset();
        var shop = (Forth_Script)Shop(typeof(Forth_Script), 10, 120);
        shop.folder_Name = "wheels";
        Host.Step();
        // Tire4 costs 50: 120 becomes 70. The folder gives slot 0 "wheels/tire4", while slot 1
        // takes tire_sprites[3] directly. The burst appears at slot 1.
        Pick(shop, "Tire4", 3);
        Assert.Equal(4, Gm.tireNumber);
        Assert.Equal(70, Gm.coin_score);
        Assert.Equal(1, PlayerPrefs.GetInt("tire_pref3"));
        Assert.Equal("wheels/tire4", Slot(0).sprite.name);
        Assert.Same(shop.tire_sprites[3], Slot(1).sprite);
        Assert.Equal(Car.GetChild(1).position, GameObject.Find("Particles2(Clone)").transform.position);
        Assert.True(GameObject.Find("actionCompleteSound1").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(Vector3.zero, shop.cloud_pop_up.transform.localScale);

        shop.cloud_pop_up.transform.localScale = Vector3.one;
        // Tire5 is refused at 70 coins. The pop-up is still closed and the timer reset.
        Gm.cloud_pop_up_timer = 2;
        Pick(shop, "Tire5", 4);
        Assert.Equal(4, Gm.tireNumber);
        Assert.Equal(70, Gm.coin_score);
        Assert.Equal(0, PlayerPrefs.GetInt("tire_pref4"));
        Assert.Equal("wheels/tire4", Slot(0).sprite.name);
        Assert.Equal(Vector3.zero, shop.cloud_pop_up.transform.localScale);
        Assert.Equal(0, Gm.cloud_pop_up_timer);
        NoException();
    }

    [Fact]
    public void ColourRepaintsTheCarASecondLaterWithACoinAndAGaugeStep()
    {
        Scene.Reset();
        Gm.carNumber = 2;
        Gm.green_Img2 = 0.8f;
        var shop = (Five_Scene)Shop(typeof(Five_Scene), 10, 60);
        Host.Step();
        // Tire4 costs 50 here too, from 60 to 10. The burst takes swatch color44's red 0.4 at
        // once.
        Pick(shop, "Tire4", 3);
        Assert.Equal(10, Gm.coin_score);
        ParticleSystem burst = shop.Particles1.GetComponent<ParticleSystem>();
        Assert.True(burst.isPlaying);
        Assert.Equal(new Color(0.4f, 0, 0, 1), burst.startColor);
        // The repaint lands between 0.95 s and 1.05 s as "car2/4" (car number / index + 1), with a
        // coin at the car. The gauge goes from 0.8 to 1, and tier 2f is saved as 22.
        Host.Run(0.95f);
        Assert.Null(Car.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(0, Coins());
        Host.Run(0.1f);
        Assert.Equal("car2/4", Car.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(Car.position, GameObject.Find("Coin(Clone)").transform.position);
        Assert.Equal(1f, Gm.green_Img2);
        Assert.Equal(1f, PlayerPrefs.GetFloat("green_image2"));
        Assert.Equal(22, PlayerPrefs.GetInt("green_image2_2f"));
        Assert.Equal(Vector3.zero, shop.cloud_pop_up.transform.localScale);

        // The later pick repaints to "car2/1" but pays no further coin.
        Pick(shop, "Tire1", 0);
        Host.Run(1.1f);
        Assert.Equal("car2/1", Car.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, Coins());
        NoException();
    }

    [Fact]
    public void ColourRewardDueWhileGaugeBelowOneOrNeverGivenStickersToggleNextAndBack()
    {
        Scene.Reset();
        Gm.green_Img2 = 1f;
        var shop = (Five_Scene)Shop(typeof(Five_Scene), 10, 0);
        Host.Step();
        // The first pick pays a coin even with the gauge full, and the gauge stays at 1. A second
        // pick at full gauge pays nothing. At 0.4 a pick pays again and saves 0.6.
        Pick(shop, "Tire2", 1);
        Host.Run(1.1f);
        Assert.Equal(1, Coins());
        Assert.Equal(1f, Gm.green_Img2);
        Pick(shop, "Tire3", 2);
        Host.Run(1.1f);
        Assert.Equal(1, Coins());
        Gm.green_Img2 = 0.4f;
        Pick(shop, "Tire1", 0);
        Host.Run(1.1f);
        Assert.Equal(2, Coins());
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("green_image2"), 4);

        // Each call flips slot 3 and stickers_use_non.
        Host.Send(shop.gameObject, "Stickers_Non_Use");
        Assert.False(Slot(3).enabled);
        Assert.True(Gm.stickers_use_non);
        Host.Send(shop.gameObject, "Stickers_Non_Use");
        Assert.True(Slot(3).enabled);
        Assert.False(Gm.stickers_use_non);

        // button_Back loads level 3, and button_Next on a fresh shop loads level 5.
        Host.Send(shop.gameObject, "button_Back");
        Assert.Equal(3, Application.loadedLevel);
        Host.Send(Shop(typeof(Five_Scene), 10, 0).gameObject, "button_Next");
        Assert.Equal(5, Application.loadedLevel);
        NoException();
    }

    static Five_Scene1 Picker()
    {
        // A Five_Scene1 shop with a picture to recolour and three part children whose colliders
        // are checked.
        var shop = (Five_Scene1)Shop(typeof(Five_Scene1), 10, 0);
        shop.folder_name = "wash";
        shop.sprite_change = Scene.Sprite("picture");
        shop.check_child_enable_boxcolder = new GameObject("parts");
        for (int i = 0; i < 3; i++) Scene.Sprite("part" + i, 0, 0, shop.check_child_enable_boxcolder);
        return shop;
    }

    [Fact]
    public void PickerPaysEachFirstTimeRewardOnceAndShowsThePickedColour()
    {
        Scene.Reset();
        Gm.carNumber = 5;
        Five_Scene1 shop = Picker();
        SpriteRenderer picture = shop.sprite_change.GetComponent<SpriteRenderer>();
        picture.enabled = false;
        picture.color = new Color(1, 1, 1, 0);
        Host.Step();
        // Repeating Tire1 pays one coin, sets green_image1 to 0.2 and saves tier 2f as 22. Tire2
        // then Tire3 add one more coin in total, bringing the gauge to 0.4 and tier 4f to 44.
        Pick(shop, "Tire1", 0);
        Pick(shop, "Tire1", 0);
        Assert.Equal(1, Coins());
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("green_image1"));
        Assert.Equal(22, PlayerPrefs.GetInt("green_image1_2f"));
        Pick(shop, "Tire2", 1);
        Pick(shop, "Tire3", 2);
        Assert.Equal(2, Coins());
        Assert.Equal(0.4f, Gm.green_Img1);
        Assert.Equal(44, PlayerPrefs.GetInt("green_image1_4f"));

        // After a second the picture is shown opaque as "wash/3", from the last pick. Parts 1 and
        // 2 get polygon colliders and part 0 does not.
        Host.Run(1.1f);
        Assert.True(picture.enabled);
        Assert.Equal("wash/3", picture.sprite.name);
        Assert.Equal(1f, picture.color.a);
        Transform parts = shop.check_child_enable_boxcolder.transform;
        Assert.Null(parts.GetChild(0).GetComponent<PolygonCollider2D>());
        Assert.NotNull(parts.GetChild(1).GetComponent<PolygonCollider2D>());
        Assert.NotNull(parts.GetChild(2).GetComponent<PolygonCollider2D>());
        Assert.Equal(Vector3.zero, shop.cloud_pop_up.transform.localScale);
        NoException();
    }

    [Fact]
    public void PickerRewardFlagResetToItsStartValuePaysAgainTheGaugeStopsAtOne()
    {
        Scene.Reset();
        // Tier 2f is back at 2 while 4f stays 44. Tire1 pays again and rewrites 22, Tire2 pays
        // nothing, and the gauge stays capped at 1.
        PlayerPrefs.SetInt("green_image1_2f", 2);
        PlayerPrefs.SetInt("green_image1_4f", 44);
        Gm.green_Img1 = 1f;
        Five_Scene1 shop = Picker();
        Host.Step();
        Pick(shop, "Tire1", 0);
        Pick(shop, "Tire2", 1);
        Assert.Equal(1, Coins());
        Assert.Equal(1f, Gm.green_Img1);
        Assert.Equal(22, PlayerPrefs.GetInt("green_image1_2f"));
    }

    [Fact]
    public void StickerGoesOnChildTwoFromTheCarsFolderAndHidesWithTheCloud()
    {
        Scene.Reset();
        Gm.carNumber = 4;
        var shop = (Stickers_Script)Shop(typeof(Stickers_Script), 11, 100);
        Host.Step();
        Slot(2).enabled = false;
        // Tire5 costs all 100 coins. It puts "q4/5" on slot 2, re-enables that slot and bursts
        // Particles3 there.
        Pick(shop, "Tire5", 4);
        Assert.Equal(0, Gm.coin_score);
        Assert.Equal(1, PlayerPrefs.GetInt("sticker4"));
        Assert.Equal("q4/5", Slot(2).sprite.name);
        Assert.True(Slot(2).enabled);
        Assert.Equal(5, Gm.sticker_Number);
        Assert.Equal(Car.GetChild(2).position, GameObject.Find("Particles3(Clone)").transform.position);

        shop.cloud_pop_up.transform.localScale = Vector3.one;
        // Passing false hides the sticker, clears the flag and closes the pop-up. The next pick
        // shows "q4/2" and sets the flag again, without touching slot 3.
        Host.Send(shop.gameObject, "Stickers_Non_Use", false);
        Assert.False(Slot(2).enabled);
        Assert.False(Gm.stickers_use_non);
        Assert.Equal(Vector3.zero, shop.cloud_pop_up.transform.localScale);
        Pick(shop, "Tire2", 1);
        Assert.True(Slot(2).enabled);
        Assert.True(Gm.stickers_use_non);
        Assert.Equal("q4/2", Slot(2).sprite.name);
        Assert.True(Slot(3).enabled);
        NoException();
    }

    [Fact]
    public void EmojiGoesOnChildThreeFromTheCarsCapFolderShownAndHidden()
    {
        Scene.Reset();
        Gm.carNumber = 2;
        var shop = (Emojies)Shop(typeof(Emojies), 15, 150);
        Host.Step();
        // Tire6 costs all 150 coins. It puts "cap2/6" on slot 3 and bursts Particles1 there.
        Pick(shop, "Tire6", 5);
        Assert.Equal(0, Gm.coin_score);
        Assert.Equal(1, PlayerPrefs.GetInt("emoji5"));
        Assert.Equal("cap2/6", Slot(3).sprite.name);
        Assert.Equal(6, Gm.emoji_Number);
        Assert.Equal(Car.GetChild(3).position, GameObject.Find("Particles1(Clone)").transform.position);

        // Hiding and then picking again shows "cap2/1" on slot 3 only. Slot 2's sprite stays null.
        Host.Send(shop.gameObject, "Stickers_Non_Use", false);
        Assert.False(Slot(3).enabled);
        Assert.False(Gm.emojies_use_non);
        Pick(shop, "Tire1", 0);
        Assert.True(Slot(3).enabled);
        Assert.True(Gm.emojies_use_non);
        Assert.Equal("cap2/1", Slot(3).sprite.name);
        Assert.Null(Slot(2).sprite);
        Assert.Equal(Vector3.zero, shop.cloud_pop_up.transform.localScale);
        NoException();
    }
}
