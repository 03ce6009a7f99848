/*
 * Exercises the shop and gameplay scripts that read the same saved unlock keys and selection
 * statics. These cover item and car browsing and buying with prices, spec bars and the store
 * panel, purchase answers, mission unlocks and previews, showing the selected car or texture,
 * slider colours and the turntable. The shops are steered through their button handlers, arrow
 * methods and frames. Outcomes are read back from object visibility, PlayerPrefs and ConstantClass
 * fields.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Scene
{
    /// <summary>
    /// Makes count objects named Entry0, Entry1 and so on, optionally under parent. They serve as
    /// shop entries, mission buttons and previews.
    /// </summary>
    static GameObject[] Row(int count, GameObject parent = null) =>
        Enumerable.Range(0, count).Select(i => Obj("Entry" + i, parent: parent)).ToArray();

    /// <summary>
    /// The button's object name and tag both take the given value; the shops get Buy, Left and
    /// Right buttons.
    /// </summary>
    static GameObject Arrow(string tag) => Add<Button>(Obj(tag, tag)).gameObject;

    [Fact]
    public void ItemShopBrowsesPricesBuysAndSelects()
    {
        // Only item 0 is unlocked, with 6000 points. Item 1 costs 5000, so buying it leaves 1000,
        // which is too little for item 6 at 40000.
        PlayerPrefs.SetInt("Locked0", 1);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, 6000);
        var items = Row(7);
        foreach (var item in items.Skip(1)) item.SetActive(false);
        var shop = Script<ItemSelectionScript>(s => (s.itemArray, s.numberOfItems, s.PriceBox, s.PriceTxt, s.NextButton, s.BuyBtn, s.up, s.down, s.Store) =
            (items, 7, Obj(), Add<Text>(), Obj(), Arrow("Buy"), Arrow("Left"), Arrow("Right"), Hidden()));
        Engine.Frame();
        // On the first, owned item, the back arrow, buy button and price box are hidden, and
        // forward and next are shown. The buy button's tag should become Bought.
        Assert.False(shop.up.activeSelf || shop.BuyBtn.activeSelf || shop.PriceBox.activeSelf);
        Assert.True(shop.down.activeSelf && shop.NextButton.activeSelf);
        Assert.Equal("Bought", shop.BuyBtn.tag);
        // The Right arrow moves to locked item 1. Its price shows, next hides, and only the new
        // item stays active.
        shop.ItemSelectionButtonHandler(shop.down.GetComponent<Button>());
        Engine.Frame();
        Assert.Equal("5000", shop.PriceTxt.text);
        Assert.True(items[1].activeSelf && shop.up.activeSelf && shop.BuyBtn.activeSelf && shop.PriceBox.activeSelf);
        Assert.False(items[0].activeSelf || shop.NextButton.activeSelf);
        // Buying spends the price, saves Locked1 as 1 and selects the item, which brings next
        // back.
        shop.ItemSelectionButtonHandler(shop.BuyBtn.GetComponent<Button>());
        Engine.Frame();
        Assert.Equal((1000, 1, 1), (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs), PlayerPrefs.GetInt("Locked1"), ConstantClass.ItemSelected));
        Assert.True(shop.NextButton.activeSelf);
        var prices = new List<string>();
        for (int i = 2; i < 7; i++)
        {
            // Steps through items 2 to 6, reading each price right after the press with no frame
            // in between.
            shop.ItemSelectionButtonHandler(shop.down.GetComponent<Button>());
            prices.Add(shop.PriceTxt.text);
        }
        Engine.Frame();
        Assert.Equal(new[] { "10000", "25000", "30000", "35000", "40000" }, prices);
        Assert.False(shop.down.activeSelf);
        // With 1000 points the 40000 item can't be bought, so the store panel opens and Locked6
        // stays 0.
        shop.ItemSelectionButtonHandler(shop.BuyBtn.GetComponent<Button>());
        Assert.True(shop.Store.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Locked6"));
        shop.NextPressed();
        Assert.Equal("GamePlay", Application.loadedLevelName);
        shop.BackPressed();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void CarShopShowsSpecsPerCarBuysAndSelects()
    {
        // CarSelected starts at 3, yet the test expects 0 after the first frame: the car shop
        // begins at the first car.
        PlayerPrefs.SetInt("LockedC0", 1);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, 5500);
        ConstantClass.CarSelected = 3;
        var cars = Row(7);
        foreach (var car in cars.Skip(1)) car.SetActive(false);
        var bars = Enumerable.Range(0, 3).Select(i => Add<Image>()).ToArray();
        // Table(n) gives n/10, n/10+0.01 and n/10+0.02, so each car has a distinct row. Car index
        // i should show Table(i+1); for example, car 1 shows 0.2, 0.21 and 0.22.
        float[] Table(int n) => new[] { n / 10f, n / 10f + 0.01f, n / 10f + 0.02f };
        var shop = Script<CarSelectionScript>(s =>
        {
            (s.carArray, s.numberOfcar, s.PriceBox, s.PriceTxt, s.NextButton, s.BuyBtn, s.up, s.down, s.Store, s.ClickSound) =
                (cars, 7, Obj(), Add<Text>(), Obj(), Arrow("Buy"), Arrow("Left"), Arrow("Right"), Hidden(), Add<AudioSource>());
            s.SpecsImages = bars.Select(b => b.gameObject).ToArray();
            (s.SpecsImagesFillAmount1, s.SpecsImagesFillAmount2, s.SpecsImagesFillAmount3) = (Table(1), Table(2), Table(3));
            (s.SpecsImagesFillAmount4, s.SpecsImagesFillAmount5, s.SpecsImagesFillAmount6, s.SpecsImagesFillAmount7) = (Table(4), Table(5), Table(6), Table(7));
        });
        float[] Fills() => bars.Select(b => b.fillAmount).ToArray();
        Engine.Frame();
        Assert.Equal(Table(1), Fills());
        Assert.Equal(0, ConstantClass.CarSelected);
        shop.CarsSelectionButtonHandler(shop.down.GetComponent<Button>());
        Engine.Frame();
        // An arrow press should play the click sound as well as moving to car 1, which costs 5000.
        Assert.True(shop.ClickSound.isPlaying);
        Assert.Equal("5000", shop.PriceTxt.text);
        Assert.Equal(Table(2), Fills());
        Assert.True(cars[1].activeSelf && shop.BuyBtn.activeSelf);
        Assert.False(cars[0].activeSelf || shop.NextButton.activeSelf);
        shop.CarsSelectionButtonHandler(shop.BuyBtn.GetComponent<Button>());
        Engine.Frame();
        // 5500 minus 5000 leaves 500. LockedC1 is saved as 1, and car 1 becomes the selection.
        Assert.Equal((500, 1), (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs), PlayerPrefs.GetInt("LockedC1")));
        Assert.True(shop.NextButton.activeSelf);
        Assert.Equal(1, ConstantClass.CarSelected);
        // Left and Right move the selection by one car each way.
        shop.Left();
        Assert.Equal(0, ConstantClass.CarSelected);
        shop.Right();
        Assert.Equal(1, ConstantClass.CarSelected);
        shop.Right();
        Engine.Frame();
        // Car 2 is locked and 500 points are not enough, so buying opens the store and leaves
        // LockedC2 at 0.
        shop.CarsSelectionButtonHandler(shop.BuyBtn.GetComponent<Button>());
        Assert.True(shop.Store.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("LockedC2"));
        // Each further step should show the next car's row, ending at car 6 with Table(7).
        foreach (var table in new[] { 4, 5, 6, 7 })
        {
            shop.Right();
            Assert.Equal(Table(table), Fills());
        }
        // CarSelected is static, so it is put back to 0 for later tests.
        ConstantClass.CarSelected = 0;
    }

    [Fact]
    public void StoreAnswersAddPointsOrRemoveAdsWhileTheStoreListens()
    {
        // A banner exists first, so the test can see the no-ads purchase remove it.
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
        var store = Script<InAppScript>();
        Assert.Equal(0, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));
        // Four point packs, one of them delivered as a restore, should add up to 90000, so
        // restored purchases still pay out.
        foreach (var (restored, id) in new[] { (false, "gu.cg.cg_1"), (false, "gu.cg.cg_2"), (true, "gu.cg.cg_3"), (false, "gu.cg.cg_4") })
            IAPPlugin.StoreAnswers(restored, "Points", id, 1f);
        Assert.Equal(90000, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));
        IAPPlugin.StoreAnswers(true, "No ads", "gu.cg.cg_removeads", 1f);
        Assert.Equal(1, PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs));
        Assert.Null(MoPubAds.banner);
        // Once the store object is inactive, purchase answers no longer add points.
        store.gameObject.SetActive(false);
        IAPPlugin.StoreAnswers(false, "Points", "gu.cg.cg_1", 1f);
        Assert.Equal(90000, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));
    }

    [Fact]
    public void MissionSelectionSeedsTheUnlocksAndShowsOnePreview()
    {
        var level = Obj("Levels");
        // Four buttons under Levels each get a Lock child. The test reads which locks stay
        // visible.
        var locks = Row(4, level).Select(button => Obj("Lock", parent: button)).ToArray();
        var images = Row(3);
        // With no saved value, UnlockedLevel 2 is saved, and the first two buttons have their
        // locks hidden.
        var missions = Script<MissionSelection>(m => (m.Level, m.UnlockedLevel, m.Images) = (level, 2, images));
        Engine.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock));
        Assert.Equal(new[] { false, false, true, true }, locks.Select(l => l.activeSelf));
        PlayerPrefs.SetInt(ConstantClass.Level_Last_Unlock, 3);
        // The saved 3 is kept over the new UnlockedLevel 1, so the third lock hides too.
        Script<MissionSelection>(m => (m.Level, m.UnlockedLevel) = (level, 1));
        Engine.Frame();
        Assert.Equal(3, PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock));
        Assert.False(locks[2].activeSelf);
        missions.LevelImagsOn(1);
        Assert.Equal(new[] { false, true, false }, images.Select(i => i.activeSelf));
        // Index 5 has no preview object, so every preview ends up hidden.
        missions.LevelImagsOn(5);
        Assert.DoesNotContain(images, i => i.activeSelf);
    }

    [Fact]
    public void GamePlayShowsOnlyTheSelectedUnlockedCar()
    {
        PlayerPrefs.SetInt("LockedC1", 1);
        var cars = Row(3);
        // Car 1 is unlocked, so it alone shows. Car 2 is locked, so every car is hidden, including
        // the one shown before.
        foreach (var (selected, shown) in new[] { (1, new[] { false, true, false }), (2, new[] { false, false, false }) })
        {
            ConstantClass.CarSelected = selected;
            Script<CarsActivation>(c => (c.Car0, c.Car1, c.Car2) = (cars[0], cars[1], cars[2]));
            Assert.Equal(shown, cars.Select(c => c.activeSelf));
        }
        ConstantClass.CarSelected = 0;
    }

    [Fact]
    public void ItemTextureGoesOnTheModelOnlyWhenOwned()
    {
        var model = Obj();
        var material = new Material(Shader.Find("Standard"));
        Add<SkinnedMeshRenderer>(model).materials = new[] { material };
        var textures = new[] { new Texture(), new Texture(), new Texture() };
        PlayerPrefs.SetInt("Locked1", 1);
        // Item 1 is owned, so T2 goes on the model. Item 2 is not owned, so the material keeps the
        // texture from the first pass.
        foreach (var selected in new[] { 1, 2 })
        {
            ConstantClass.ItemSelected = selected;
            Script<ChangeTextureOnSelection>(c => (c.Model, c.T1, c.T2, c.T3) = (model, textures[0], textures[1], textures[2]));
            Engine.Frame();
            Assert.Same(textures[1], material.mainTexture);
        }
        ConstantClass.ItemSelected = 0;
    }

    [Fact]
    public void ColourSlidersPaintTheMaterialEachFrame()
    {
        var material = new Material(Shader.Find("Standard"));
        var sliders = Enumerable.Range(0, 3).Select(i => Add<Slider>()).ToArray();
        (sliders[0].value, sliders[1].value, sliders[2].value) = (0.1f, 0.2f, 0.3f);
        // Sliders are assigned in red, blue, green order, so 0.1, 0.2 and 0.3 give red 0.1, green
        // 0.3 and blue 0.2.
        Script<RGBCutomiziation>(r => (r.rSliderValue, r.bSliderValue, r.gSliderValue, r.mat) = (sliders[0], sliders[1], sliders[2], material));
        Engine.Frame();
        var painted = new Color(0.1f, 0.3f, 0.2f, 1f);
        // The same colour goes to the main, specular and reflect colours, and the shader is
        // swapped.
        Assert.Equal(new[] { painted, painted, painted }, new[] { material.color, material.GetColor("_SpecColor"), material.GetColor("_ReflectColor") });
        Assert.Equal("Reflective/Bumped Specular", material.shader.name);
        // Moving a slider changes the colour on the next frame.
        sliders[0].value = 0.5f;
        Engine.Frame();
        Assert.Equal(0.5f, material.color.r);
    }

    [Fact]
    public void TurntableTurnsOneDegreeAFrame()
    {
        var table = Script<AutoRotate>();
        for (int i = 0; i < 10; i++) Engine.Frame();
        // At one degree per frame about y, ten frames give 10 degrees, compared to three decimal
        // places.
        Assert.Equal(10f, table.transform.eulerAngles.y, 3);
    }
}
