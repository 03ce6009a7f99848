/*
 * Drives the main menu, the menu and gameplay ad scripts, the save seeding, the shared static
 * state and the points label through button calls, key presses and frames. Each test then asserts
 * on the plugin stubs, saved prefs, loaded scene or UI objects. Statics such as ConstantClass
 * fields and MoPubAds records persist between tests, so some tests set them first or put them back
 * afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
    /// <summary>
    /// Builds the main menu with a plugin stub, the given exit panel and two audio sources, so
    /// tests can read the sign-in count, the music state and the click sound.
    /// </summary>
    static MainMenuScript Menu(GameObject exitPanel) => Script<MainMenuScript>(m =>
        (m.Gp, m.ExitPanel, m.MainMenuMusic, m.ClickSoundEffect) = (Add<GooglePlugin>(), exitPanel, Add<AudioSource>(), Add<AudioSource>()));

    [Fact]
    public void MainMenuSignsInOnceAndOpensAndClosesTheExitPanel()
    {
        // firstTime is static; setting it marks this run as a first launch, which the test expects
        // to sign in exactly once.
        MainMenuScript.firstTime = true;
        var exit = Hidden("ExitPanel");
        var menu = Menu(exit);
        menu.MainMenuMusic.Play();
        Engine.Run(0.1f);
        Assert.Equal(1, menu.Gp.signIns);
        // Escape opens the exit panel and stops the music. No closes it and resumes the music, the
        // pause button reopens it, and Yes asks the engine to quit.
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.True(exit.activeSelf);
        Assert.False(menu.MainMenuMusic.isPlaying);
        menu.NoPressed();
        Assert.False(exit.activeSelf);
        Assert.True(menu.MainMenuMusic.isPlaying);
        menu.ShowPausePanelOnButtonPressed();
        Assert.True(exit.activeSelf);
        Assert.False(menu.MainMenuMusic.isPlaying);
        menu.YesPressed();
        Assert.True(Engine.QuitAsked);
    }

    [Fact]
    public void MainMenuButtonsOpenPagesLoadScenesAndSwitchElements()
    {
        var menu = Menu(Obj());
        menu.RateUsPressed();
        Assert.Contains("store/apps/details?id=", Engine.OpenedUrl);
        menu.MoreAppsPressed();
        Assert.Contains("store/apps/developer?id=", Engine.OpenedUrl);
        var panel = Obj();
        menu.UIElementsToOff(panel);
        Assert.False(panel.activeSelf);
        menu.UIElementsToOn(panel);
        Assert.True(panel.activeSelf);
        menu.ClickSoundEffect.Stop();
        menu.UIElementsToOffButtonClick(panel);
        Assert.False(panel.activeSelf);
        Assert.True(menu.ClickSoundEffect.isPlaying);
        menu.UIElementsToOnButtonClick(panel);
        Assert.True(panel.activeSelf);
        // The assertions below expect build indices to follow this order: LoadMainMenu 0, MainMenu
        // 1, ItemSelection 2.
        foreach (var name in new[] { "LoadMainMenu", "MainMenu", "ItemSelection" }) Engine.AddScene(name, null);
        menu.PlayPressed();
        Assert.Equal("ItemSelection", Application.loadedLevelName);
        menu.LoadLevelNoOnButtonClick(1);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        menu.LoadLevelNameOnButtonClick("LoadMainMenu");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void MenuAdsLoadShowTheBannerLogTheScreenAndShowOnEscape()
    {
        // Starting the menu ad script should load the selection interstitial and show the banner
        // at top left. The screen is logged only after a frame, and Escape shows the interstitial.
        Script<BeforeGpAds>();
        Assert.Contains(MoPubAds._interstitialOnSelectionId, MoPubAds.loaded);
        Assert.True(MoPubAds.bannerShown);
        Assert.Equal(MoPubAdPosition.TopLeft, MoPubAds.bannerPosition);
        Engine.Frame();
        Assert.Equal("MainMenu", GoogleAnalyticsV4.getInstance().lastScreen);
        Assert.Null(MoPubAds.interstitialShown);
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal(MoPubAds._interstitialOnSelectionId, MoPubAds.interstitialShown);
    }

    [Fact]
    public void GamePlayAdsLoadHideTheBannerLogTheScreenAndShow()
    {
        // The banner is set up and shown first, so the test can see the gameplay ad script hide
        // it.
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
        MoPubAds.showBanner();
        var ads = Script<GpAds>();
        Assert.Contains(MoPubAds._interstitialOnGpEndId, MoPubAds.loaded);
        Assert.False(MoPubAds.bannerShown);
        Engine.Frame();
        Assert.Equal("GamePlay", GoogleAnalyticsV4.getInstance().lastScreen);
        ads.PauseAd();
        Assert.Equal(MoPubAds._interstitialOnGpEndId, MoPubAds.interstitialShown);
        // Clearing the shown id proves that the end-of-game call shows the interstitial itself,
        // rather than leaving the pause call's result in place.
        MoPubAds.interstitialShown = null;
        ads.GamePlayEndAd();
        Assert.Equal(MoPubAds._interstitialOnGpEndId, MoPubAds.interstitialShown);
    }

    [Fact]
    public void SavesSeedTheFirstRunAndKeepLaterValues()
    {
        // On the first run the script seeds the unlocks with only item 0 open and saves the
        // in-memory points. The second script must keep values already saved.
        ConstantClass.points = 300;
        Script<PlayerPrefsScript>();
        Engine.Frame();
        ConstantClass.points = 0;
        Assert.Equal(1, PlayerPrefs.GetInt("Locked0"));
        for (int i = 1; i <= 6; i++) Assert.True(PlayerPrefs.HasKey("Locked" + i) && PlayerPrefs.GetInt("Locked" + i) == 0);
        Assert.Equal(300, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));
        PlayerPrefs.SetInt("Locked3", 1);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, 50);
        var saves = Script<PlayerPrefsScript>();
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("Locked3"));
        Assert.Equal(50, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));
        saves.AddCash();
        Assert.Equal(100000000, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));
        saves.ClearData();
        Assert.False(PlayerPrefs.HasKey("Locked0") || PlayerPrefs.HasKey(ConstantClass.PointsPlayerPrefs));
    }

    [Fact]
    public void SharedStateResetsFlagsAndCountersButKeepsTheSelections()
    {
        (ConstantClass.LI, ConstantClass.isLevelFailed, ConstantClass.isFail) = (true, true, false);
        (ConstantClass.points, ConstantClass.LevelCompleteCounter, ConstantClass.CarSelected, ConstantClass.ItemSelected) = (9, 5, 2, 3);
        // Starting the shared-state component should clear the level flags, set isFail, zero the
        // points and set the completion counter to -1, while the car and item choices survive.
        Script<ConstantClass>();
        Engine.Frame();
        Assert.False(ConstantClass.LI || ConstantClass.isLevelFailed);
        Assert.True(ConstantClass.isFail);
        Assert.Equal((0, -1, 2, 3), (ConstantClass.points, ConstantClass.LevelCompleteCounter, ConstantClass.CarSelected, ConstantClass.ItemSelected));
        (ConstantClass.CarSelected, ConstantClass.ItemSelected) = (0, 0);
    }

    [Fact]
    public void PointsShowTheSavedBalanceEachFrame()
    {
        // The label reads the saved balance on every frame, so changing the pref between frames
        // changes the text.
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, 40);
        var text = Add<Text>();
        Script<Points>(p => p.pointsText = text);
        Engine.Frame();
        Assert.Equal("40", text.text);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, 55);
        Engine.Frame();
        Assert.Equal("55", text.text);
    }
}
