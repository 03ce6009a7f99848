/*
 * Checks the gameplay UI, pickups, health, enemies, pop-ups, distance meter, cut scenes and
 * show/hide helpers. Each test wires a script's fields to fresh objects, audio sources and UI
 * parts, then drives it through button methods, trigger or collision messages, a key press or
 * engine time. It then checks panels, music, Time.timeScale, the loaded scene and saved
 * PlayerPrefs values. Ui, PopUps and Health build shared pieces that other scripts in the same
 * scene use without being handed them, such as the fail panel that a GameOver trigger opens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : Scene
{
    /// <summary>
    /// Panels start hidden and the three audio sources are separate; gp is the object of a fresh
    /// GooglePlugin, so a test can read the score it was sent.
    /// </summary>
    static GamePlayGenericUIScript Ui() => Script<GamePlayGenericUIScript>(s =>
        (s.gp, s.PausePanel, s.SuccessPanel, s.FailPanel, s.GamePlayMusic, s.LevelFailMusic, s.LevelCompleteMusic) =
        (Add<GooglePlugin>().gameObject, Hidden(), Hidden(), Hidden(), Add<AudioSource>(), Add<AudioSource>(), Add<AudioSource>()));

    /// <summary>
    /// Pop-up prefabs hang under one hidden parent; spawned pop-ups are read back as children of
    /// PointsPanel through PopUpNames.
    /// </summary>
    static PointsPopUp PopUps()
    {
        var prefabs = Hidden();
        return Script<PointsPopUp>(p => (p.PointsCollectionSound, p.PointsPanel, p.CoinPointsPrefab, p.BarPointsPrefab, p.DollarPointsPrefab, p.EnemyPointsPrefab, p.BustedPrefab) =
            (Add<AudioSource>(), Obj("Panel"), Obj("Coin", parent: prefabs), Obj("Bar", parent: prefabs), Obj("Dollar", parent: prefabs), Obj("Enemy", parent: prefabs), Obj("Busted", parent: prefabs)));
    }

    static PlayerHealth Health(float value, GameObject player = null) => Script<PlayerHealth>(h =>
    {
        (h.healthSlider, h.ThirdPerson, h.GameOverCutScene, h.GameOverCutSceneCanvas) = (Add<Slider>(), player, Hidden(), Hidden());
        h.healthSlider.value = value;
    });

    static string[] PopUpNames(PointsPopUp popUps) =>
        Enumerable.Range(0, popUps.PointsPanel.transform.childCount).Select(i => popUps.PointsPanel.transform.GetChild(i).name).ToArray();

    static int Saved => PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs);

    /// <summary>
    /// Time.timeScale must still be 1 at 0.9 s and 0 by 1.1 s, which brackets the one-second delay
    /// that callers set first.
    /// </summary>
    static void TimeFreezesAfterASecond()
    {
        Engine.Run(0.9f);
        Assert.Equal(1, Time.timeScale);
        Engine.Run(0.2f);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseFreezesTimeAndResumeUndoesIt()
    {
        var ui = Ui();
        ui.GamePlayMusic.Play();
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.True(ui.PausePanel.activeSelf);
        Assert.False(ui.GamePlayMusic.isPlaying);
        Assert.Equal(0, Time.timeScale);
        ui.ResumeGameOnButtonPressed();
        Assert.False(ui.PausePanel.activeSelf);
        Assert.True(ui.GamePlayMusic.isPlaying);
        Assert.Equal(1, Time.timeScale);
        ui.ShowPausePanelOnButtonPressed();
        Assert.True(ui.PausePanel.activeSelf && Time.timeScale == 0 && !ui.GamePlayMusic.isPlaying);
        ui.TimeScale1();
        Assert.Equal(1, Time.timeScale);
        ui.TimeScale0();
        Assert.Equal(0, Time.timeScale);
        // Pause goes off, Fail goes on then off, and Success goes on: the Click and plain forms
        // both switch a panel, leaving only Success shown.
        ui.UIElementsToOffButtonClick(ui.PausePanel);
        ui.UIElementsToOnButtonClick(ui.FailPanel);
        ui.UIElementsToOff(ui.FailPanel);
        ui.UIElementsToOn(ui.SuccessPanel);
        Assert.Equal(new[] { false, false, true }, new[] { ui.PausePanel, ui.FailPanel, ui.SuccessPanel }.Select(p => p.activeSelf));
        ui.ApplicationQuit();
        Assert.True(Engine.QuitAsked);
    }

    [Fact]
    public void RestartHomeAndNextLoadTheirScenesAtNormalSpeed()
    {
        Engine.AddScene("MainMenu", null);
        // Loading GamePlay runs this builder, and the script it creates is then reached through
        // GamePlayGenericUIScript.Instance.
        Engine.AddScene("GamePlay", () => Ui());
        Application.LoadLevel("GamePlay");
        var ui = GamePlayGenericUIScript.Instance;
        Time.timeScale = 0;
        ui.RestartGameOnButtonPressed();
        Assert.Equal(("GamePlay", 1f), (Application.loadedLevelName, Time.timeScale));
        // The old instance must now test false, yet the calls below still run its methods through
        // the old reference.
        Assert.False(ui);
        foreach (var (press, scene) in new (System.Action, string)[] { (ui.BackToHomeOnButtonPressed, "MainMenu"), (ui.BackToLevelSelectionOnPressedNext, "LevelSelection") })
        {
            Time.timeScale = 0;
            press();
            Assert.Equal((scene, 1f), (Application.loadedLevelName, Time.timeScale));
        }
        // Index 1 must give GamePlay, the second scene registered above.
        ui.LoadLevelNoOnButtonClick(1);
        Assert.Equal("GamePlay", Application.loadedLevelName);
        ui.LoadLevelNameOnButtonClick("MainMenu");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void LevelCompleteShowsSuccessUnlocksTheNextLevelOnceAndFreezesAfterTheDelay()
    {
        ConstantClass.isLevelCompleted = false;
        PlayerPrefs.SetInt(ConstantClass.Level_Last_Unlock, 2);
        var selection = Add<MissionSelection>(Hidden());
        selection.Images = new[] { Obj(), Obj() };
        selection.LevelImagsOn(1);
        var ui = Ui();
        ui.GamePlayMusic.Play();
        ui.LevelCompleteFunction();
        Assert.True(ui.SuccessPanel.activeSelf && ui.LevelCompleteMusic.isPlaying && ConstantClass.isLevelCompleted);
        Assert.False(ui.GamePlayMusic.isPlaying);
        // MoPubAds.showAd records the id only while the RemoveAds key is not 1 in PlayerPrefs.
        Assert.Equal(MoPubAds._interstitialOnGpEndId, MoPubAds.interstitialShown);
        Assert.Equal(3, PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock));
        // A second completion, and then a delayed one in mode 1 at level 3, must leave the unlock
        // at 3.
        ui.LevelCompleteFunction();
        (ConstantClass.gameMode, ConstantClass.LevelNumber) = (1, 3);
        ui.CoRoutineTimeDelayForSuccess = 1;
        ui.LevelCompleteFunctionWithDelay();
        Assert.Equal(3, PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock));
        TimeFreezesAfterASecond();
    }

    [Fact]
    public void LevelFailShowsFailSubmitsTheScoreAndFreezesAfterEachDelay()
    {
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, 70);
        ConstantClass.isLevelFailed = false;
        var ui = Ui();
        ui.LevelFailFunction();
        Assert.True(ui.FailPanel.activeSelf && ui.LevelFailMusic.isPlaying && ConstantClass.isLevelFailed);
        Assert.Equal(MoPubAds._interstitialOnGpEndId, MoPubAds.interstitialShown);
        // The saved 70 points reach the GooglePlugin on gp as the submitted score.
        Assert.Equal(70, ui.gp.GetComponent<GooglePlugin>().lastScore);
        ui.CoRoutineTimeDelayForFail = 1;
        // Both the field delay and the custom delay of 1 must freeze time after a second; time is
        // set back to 1 before each.
        foreach (var fail in new System.Action[] { ui.LevelFailFunctionWithDelay, () => ui.LevelFailFunctionWithDelayCustom(1) })
        {
            Time.timeScale = 1;
            fail();
            TimeFreezesAfterASecond();
        }
    }

    [Fact]
    public void GameOverTriggerFailsTheLevelForThePlayerOnly()
    {
        var ui = Ui();
        var trigger = Script<GameOver>();
        // The trigger holds no UI reference: a Traffic-tagged car leaves the fail panel shut, and
        // a Player-tagged one opens it.
        trigger.SendMessage("OnTriggerEnter", Add<BoxCollider>(Obj("Car", "Traffic")));
        Assert.False(ui.FailPanel.activeSelf);
        trigger.SendMessage("OnTriggerEnter", Add<BoxCollider>(Obj("Player", "Player")));
        Assert.True(ui.FailPanel.activeSelf);
    }

    [Fact]
    public void HealthDrainsAndAtZeroBustsThePlayerAndFailsTheLevel()
    {
        var ui = Ui();
        var popUps = PopUps();
        var player = Obj("Player");
        var health = Health(10, player);
        // Health 10 drops to 5 by 1.1 s and reaches zero by 2.1 s. At that point a Busted pop-up
        // appears, the cut scene and its canvas show and the player hides, but the fail panel
        // waits for the further 3.1 s.
        Engine.Run(1.1f);
        Assert.Equal((5, 5f), (health.startingHealth, health.healthSlider.value));
        Engine.Run(1);
        Assert.Equal(new[] { "Busted(Clone)" }, PopUpNames(popUps));
        Assert.True(health.GameOverCutScene.activeSelf && health.GameOverCutSceneCanvas.activeSelf);
        Assert.False(player.activeSelf || ui.FailPanel.activeSelf);
        Engine.Run(3.1f);
        Assert.True(ui.FailPanel.activeSelf);
    }

    [Fact]
    public void PickupsPayPointsRaiseHealthUpToAHundredAndComeBack()
    {
        var popUps = PopUps();
        var health = Health(95);
        var player = Script<CollectableTrigger>();
        var pickups = new[] { "Coin", "Coin", "Dollar", "Bar" }.Select(tag => Add<BoxCollider>(Obj(tag, tag))).ToArray();
        Engine.Frame();
        player.SendMessage("OnTriggerExit", pickups[0]);
        // The first coin gives 10 points, and health 95 rises only to the cap of 100.
        Assert.Equal((10, 100), (Saved, health.startingHealth));
        health.startingHealth = 10;
        // From health 10, a coin, a dollar and a bar bring both points and health to 90, so the
        // dollar and the bar together pay 70 points.
        foreach (var pickup in pickups.Skip(1)) player.SendMessage("OnTriggerExit", pickup);
        Assert.Equal((90, 90), (Saved, health.startingHealth));
        Assert.Equal(new[] { "Coin(Clone)", "Coin(Clone)", "Dollar(Clone)", "Bar(Clone)" }, PopUpNames(popUps));
        Assert.DoesNotContain(pickups, p => p.gameObject.activeSelf);
        // Pickups hide on collection and return about a second later: still hidden at 0.9 s, all
        // back by 1.1 s.
        Engine.Run(0.9f);
        Assert.DoesNotContain(pickups, p => p.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.All(pickups, p => Assert.True(p.gameObject.activeSelf));
    }

    [Fact]
    public void EnemyIsPunchedPaysAMomentLaterHidesAndComesBack()
    {
        PopUps();
        var health = Health(50);
        var fighter = Script<EnemyTrgger>(e => e.character = Add<Animator>());
        var enemy = Obj("Enemy", "Enemy");
        var (box, animation) = (Add<BoxCollider>(enemy), Add<Animation>(enemy));
        fighter.SendMessage("OnTriggerEnter", box);
        Assert.False(box.enabled);
        Assert.True(fighter.character.GetBool("autopunching") && animation.IsPlaying("Dead"));
        // By 0.65 s the punch has ended, the saved points read 20 and health has risen from 50 to
        // 70.
        Engine.Run(0.65f);
        Assert.False(fighter.character.GetBool("autopunching"));
        Assert.Equal((20, 70), (Saved, health.startingHealth));
        var second = Obj("Enemy", "Enemy");
        Add<Animation>(second);
        fighter.SendMessage("OnTriggerEnter", Add<BoxCollider>(second));
        // The first enemy was hit at 0 s and the second at 0.65 s; at 2.65 s only the first is
        // hidden, so hiding comes between 2 and 2.65 s after a hit.
        Engine.Run(2);
        Assert.False(enemy.activeSelf);
        Assert.True(second.activeSelf);
        // At 12.65 s the first enemy is back with its collider on, while the second, hit 12 s
        // before, is hidden; so the return comes between 12 and 12.65 s after a hit.
        Engine.Run(10);
        Assert.True(enemy.activeSelf && box.enabled);
        Assert.False(second.activeSelf);
    }

    [Fact]
    public void PopUpsSitUnderThePanelAndGoAfterTheirTime()
    {
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, 5);
        var popUps = PopUps();
        popUps.Enemy(20);
        popUps.Busted();
        Assert.Equal(25, Saved);
        Assert.True(popUps.PointsCollectionSound.isPlaying);
        Assert.Equal(new[] { "Enemy(Clone)", "Busted(Clone)" }, PopUpNames(popUps));
        // Points went from 5 to 25. The Busted pop-up is gone by 4.1 s and the Enemy one by 9.1 s,
        // so Busted lasts under 4.1 s and Enemy between 4.1 and 9.1 s.
        Engine.Run(4.1f);
        Assert.Equal(new[] { "Enemy(Clone)" }, PopUpNames(popUps));
        Engine.Run(5);
        Assert.Empty(PopUpNames(popUps));
    }

    [Fact]
    public void DistanceShowsUnitsAndPointsAndSavesFiveAStep()
    {
        var car = Obj("Car", "Player");
        var meter = Script<DistanceCalculator>(d => (d.DistanceText, d.CurerencyText) = (Add<Text>(), Add<Text>()));
        Engine.Frame();
        car.transform.position = new Vector3(0, 0, 150.2f);
        Engine.Frame();
        // 150.2 shows as 151 and 349 as 349; the points, 5 at 151 and 15 at 349, fit five per
        // whole 100 units, and the saved total matches the points shown.
        Assert.Equal(("151", "5", 5), (meter.DistanceText.text, meter.CurerencyText.text, Saved));
        car.transform.position = new Vector3(0, 0, 349);
        for (int i = 0; i < 3; i++) Engine.Frame();
        Assert.Equal(("349", "15", 15), (meter.DistanceText.text, meter.CurerencyText.text, Saved));
    }

    [Fact]
    public void CutSceneShowsClownPoliceBothThenGameplay()
    {
        var o = Enumerable.Range(0, 10).Select(i => Hidden()).ToArray();
        o[9].SetActive(true);
        Script<CutSceneWorking>(c => (c.Clown, c.Police, c.ClownAndPolice, c.GpCanvas, c.Controller, c.CameraC, c.CutScene, c.FadeImage, c.Ui, c.CutsceneCanvas) =
            (o[0], o[1], o[2], o[3], o[4], o[5], o[6], o[7], o[8], o[9]));
        bool[] Shown() => o.Select(g => g.activeSelf).ToArray();
        // The stages come about three seconds apart: Clown shows at the start with the cut scene,
        // fade image and canvas, Police by 3.1 s, and ClownAndPolice by 6.1 s.
        Engine.Run(0.1f);
        Assert.Equal(new[] { true, false, false, false, false, false, true, true, false, true }, Shown());
        Engine.Run(3);
        Assert.Equal(new[] { false, true, false }, Shown().Take(3));
        Engine.Run(3);
        Assert.Equal(new[] { false, false, true }, Shown().Take(3));
        Engine.Run(3);
        // By 9.1 s ClownAndPolice and the fade image stay on, the gameplay canvas, controller,
        // camera and Ui show, and the cut scene and its canvas hide.
        Assert.Equal(new[] { false, false, true, true, true, true, false, true, true, false }, Shown());
        var skip = Script<OnGamePlay>(g => (g.Cutscene, g.Ui, g.ThirdPerson, g.ThirdPersonCam, g.CutsceneCanvas) = (Obj(), Hidden(), Hidden(), Hidden(), Obj()));
        // StartGamePlay switches at once: Cutscene and CutsceneCanvas hide, while Ui, ThirdPerson
        // and ThirdPersonCam show.
        skip.StartGamePlay();
        Assert.Equal(new[] { false, true, true, true, false }, new[] { skip.Cutscene, skip.Ui, skip.ThirdPerson, skip.ThirdPersonCam, skip.CutsceneCanvas }.Select(g => g.activeSelf));
    }

    [Fact]
    public void CostlyCrashesHideHeartsAndTheThirdLoadsGameOver()
    {
        var hearts = new[] { Obj(), Obj(), Obj() };
        var crashes = Script<userplayerhealth>(u => u.health = hearts);
        Collision Hit(string tag, int layer = 0) => new Collision { gameObject = new GameObject("Thing") { tag = tag, layer = layer } };
        // Enemy and Player tags and layers 9 and 10 cost no heart.
        foreach (var free in new[] { Hit("Enemy"), Hit("Player"), Hit("Untagged", 9), Hit("Untagged", 10) }) crashes.SendMessage("OnCollisionEnter", free);
        Assert.All(hearts, h => Assert.True(h.activeSelf));
        crashes.SendMessage("OnCollisionEnter", Hit("Wall"));
        crashes.SendMessage("OnCollisionEnter", Hit("Wall"));
        // Two wall crashes hide hearts from the end of the array back, leaving the first.
        Assert.Equal(new[] { true, false, false }, hearts.Select(h => h.activeSelf));
        Assert.Equal("", Application.loadedLevelName);
        crashes.SendMessage("OnCollisionEnter", Hit("Wall"));
        // The third crash loads GameOver and saves a GameOver key in PlayerPrefs.
        Assert.Equal("GameOver", Application.loadedLevelName);
        Assert.True(PlayerPrefs.HasKey("GameOver"));
    }

    [Fact]
    public void ObjectiveTypesOutALetterATenthOfASecond()
    {
        var text = Add<Text>();
        // The script sits on the Text's own object and writes to that object's text without being
        // given it.
        var objective = Script<ObjectiveScript>(o => (o.ObjectiveTextEng, o.tikTikSound) = ("Go", Add<AudioSource>()), text.gameObject);
        // One letter comes every tenth of a second: 'G' by 0.06 s with the tick sound on, then
        // 'Go' by 0.16 s.
        Engine.Run(0.06f);
        Assert.Equal("G", text.text);
        Assert.True(objective.tikTikSound.isPlaying);
        Engine.Run(0.1f);
        Assert.Equal("Go", text.text);
    }

    [Fact]
    public void EnableDisableSwitchesItsListsAtOnceOrAfterTheDelay()
    {
        var (on, off, offOnDisable, onOnDisable) = (Hidden(), Obj(), Obj(), Hidden());
        var switcher = Script<EnableDisableOnEnableDisable>(e => (e.objectsToEnable, e.objectsToDisable, e.objectsToDisableOnDisable, e.objectsToDisableOnEnable) =
            (new[] { on }, new[] { off }, new[] { offOnDisable }, new[] { onOnDisable }));
        Assert.True(on.activeSelf && !off.activeSelf);
        switcher.gameObject.SetActive(false);
        // Disabling hides objectsToDisableOnDisable and shows objectsToDisableOnEnable.
        Assert.True(!offOnDisable.activeSelf && onOnDisable.activeSelf);
        (switcher.EnableWithDelay, switcher.delay) = (true, 1);
        on.SetActive(false);
        switcher.gameObject.SetActive(true);
        // With the delay on, a re-enable shows the object between 0.9 and 1.1 s.
        Engine.Run(0.9f);
        Assert.False(on.activeSelf);
        Engine.Run(0.2f);
        Assert.True(on.activeSelf);
        on.SetActive(false);
        switcher.gameObject.SetActive(false);
        switcher.gameObject.SetActive(true);
        switcher.gameObject.SetActive(false);
        // A delayed show that is still pending when the switcher is disabled again must not
        // happen, even 2 s later.
        Engine.Run(2);
        Assert.False(on.activeSelf);
    }

    [Fact]
    public void FadesHideThreeSecondsAfterEachEnableAndDisablingStartsTheTimer()
    {
        var fades = new[] { Script<GenericCoroutine2>().gameObject, Script<OffFadeImage>().gameObject };
        for (int round = 0; round < 2; round++)
        {
            // Each fade hides itself 3 s after becoming active (shown at 2.9 s, hidden by 3.1 s),
            // and does so again after being reactivated.
            Engine.Run(2.9f);
            Assert.All(fades, f => Assert.True(f.activeSelf));
            Engine.Run(0.2f);
            Assert.All(fades, f => Assert.False(f.activeSelf));
            foreach (var f in fades) f.SetActive(true);
        }
        var timer = Hidden();
        // Disabling OnDisableStartGame shows its StartTimer at once.
        Script<OnDisableStartGame>(s => s.StartTimer = timer).gameObject.SetActive(false);
        Assert.True(timer.activeSelf);
    }
}
