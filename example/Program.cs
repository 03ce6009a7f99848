// The start: plays the host's part that Unity plays for the game. No engine scene is written: each
// scene's builder makes, in code, only the objects whose fields that scene's scripts read, inactive,
// fills the fields, then activates them, as a scene load does. Then it reads one command a line and
// prints the screen (the loaded scene, each active Text and Slider) after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers four scene builders in a fixed order, loads the first, then acts on console lines
/// until input ends, a "quit" line arrives or the game asks to quit. Each builder opens with Begin,
/// which empties the action table and makes a fresh inactive root. It then builds and wires objects
/// through Obj, Add, Label, Click and Hidden, and closes by activating the root, so the scripts
/// wake only once their fields are set. Click links the two halves: it stores a button's callback
/// under the object's name. The loop runs that callback only while an active object of that name
/// exists, then steps one frame and reprints.
/// </summary>
static class Program
{
    /// <summary>What each on-screen button, pickup or trigger of the loaded scene does when used.</summary>
    static readonly Dictionary<string, Action> actions = new Dictionary<string, Action>();
    /// <summary>
    /// The scene being built. Obj parents new objects here when no parent is given, and a scene
    /// load destroys the previous root, which has no parent, before the next builder runs.
    /// </summary>
    static GameObject root;

    static void Main()
    {
        // Registration order sets the build indexes that Application.LoadLevel(int) uses:
        // LoadMainMenu 0, MainMenu 1, ItemSelection 2, GamePlay 3.
        Engine.AddScene("LoadMainMenu", Loader);
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("ItemSelection", ItemSelection);
        Engine.AddScene("GamePlay", GamePlay);
        // Outside a frame the load runs at once, so the loading screen exists before the first
        // Show.
        Application.LoadLevel("LoadMainMenu");
        Show();
        string line;
        while (!Engine.QuitAsked && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Empty entries are dropped, so "wait   2" still gives two words. A blank line gives
            // the word "" and ends in the unknown-command branch.
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var word = words.Length > 0 ? words[0] : "";
            // Invariant culture makes "1.5" parse the same in every locale. Run then steps 0.02
            // seconds at a time, so "wait 1.5" plays 75 frames. A malformed number falls through
            // to the unknown-command message.
            if (word == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
                Engine.Run(seconds);
            else if (word == "Escape")
            {
                // The press is only queued: Input.GetKeyDown sees it during the frame that
                // follows, and not after it.
                Engine.Press(KeyCode.Escape);
                Engine.Frame();
            }
            else if (actions.TryGetValue(word, out var action) && GameObject.Find(word))
            {
                action();
                // An action that loads a scene does so at once, because no frame is running. This
                // frame then calls Start on the new scene's scripts.
                Engine.Frame();
            }
            else
            {
                Console.WriteLine(actions.ContainsKey(word) ? word + " is not on the screen now" : "Unknown command: " + line.Trim());
                // Skips Show, so a rejected command prints only its message.
                continue;
            }
            Show();
        }
    }

    static void Show()
    {
        Console.WriteLine("== " + Application.loadedLevelName);
        // Components come only from active objects, in the order those objects were created.
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>()) Console.WriteLine("   " + text.name + ": " + text.text);
        foreach (var slider in UnityEngine.Object.FindObjectsOfType<Slider>()) Console.WriteLine("   " + slider.name + ": " + slider.value);
    }

    static void Loader()
    {
        Begin();
        Add<LoadMainMenu>("Loader");
        Label("Loading", "Loading...");
        // Activates the root directly instead of calling End, so this screen gets no points label.
        root.SetActive(true);
    }

    static void MainMenu()
    {
        Begin();
        var menu = Add<MainMenuScript>("MainMenu");
        // Yes and No are built as children of this panel, so they stay hidden and unusable until
        // it is shown.
        var exit = Hidden(Label("ExitPanel", "Exit the game?").gameObject);
        (menu.Gp, menu.ExitPanel, menu.MainMenuMusic) = (Add<GooglePlugin>("GooglePlay"), exit, Add<AudioSource>("Music"));
        (menu.ClickSoundEffect, menu.PopUpSoundEffect) = (Add<AudioSource>("Click"), Add<AudioSource>("PopUp"));
        // The root is still inactive here, so no script on it has woken when the music starts.
        menu.MainMenuMusic.Play();
        Add<BeforeGpAds>("Ads");
        Add<PlayerPrefsScript>("Saves");
        Add<ConstantClass>("Constants");
        Click("Play", menu.PlayPressed);
        Click("RateUs", menu.RateUsPressed);
        Click("MoreApps", menu.MoreAppsPressed);
        Click("Exit", menu.ShowPausePanelOnButtonPressed);
        Click("Yes", menu.YesPressed, exit);
        Click("No", menu.NoPressed, exit);
        End();
    }

    static void ItemSelection()
    {
        Begin();
        var shop = Add<ItemSelectionScript>("Shop");
        // Each arrow or Buy button passes itself to the shared handler and carries its own name as
        // its tag. The variable is declared before the Click call so the lambda captures it, and
        // the assignment then fills it.
        GameObject Handled(string name)
        {
            Button button = null;
            button = Click(name, () => shop.ItemSelectionButtonHandler(button));
            button.tag = name;
            return button.gameObject;
        }
        var store = Hidden(Label("Store", "Not enough points: buy some in the store").gameObject);
        // The panel is inactive, so this script's Awake and OnEnable wait until the store is
        // shown.
        store.AddComponent<InAppScript>();
        Click("CloseStore", () => shop.UIElementsToOffButtonClick(store), store);
        shop.itemArray = new GameObject[shop.numberOfItems = 7];
        for (int i = 0; i < shop.numberOfItems; i++) shop.itemArray[i] = Label("Item" + i, "Item " + i).gameObject;
        // Item0 stays active and items 1 to 6 are hidden, so one item shows at a time.
        for (int i = 1; i < shop.numberOfItems; i++) shop.itemArray[i].SetActive(false);
        shop.PriceBox = Obj("PriceBox");
        shop.PriceTxt = Label("Price", "", shop.PriceBox);
        (shop.up, shop.down, shop.BuyBtn, shop.Store) = (Handled("Left"), Handled("Right"), Handled("Buy"), store);
        shop.NextButton = Click("Next", shop.NextPressed).gameObject;
        (shop.ClickSoundEffect, shop.PopUpSoundEffect) = (Add<AudioSource>("Click"), Add<AudioSource>("PopUp"));
        Click("Back", shop.BackPressed);
        End();
    }

    static void GamePlay()
    {
        Begin();
        var ui = Add<GamePlayGenericUIScript>("GamePlayUI");
        var pause = Hidden(Label("PausePanel", "Paused").gameObject);
        (ui.gp, ui.PausePanel, ui.CoRoutineTimeDelayForFail) = (Add<GooglePlugin>("GooglePlay").gameObject, pause, 2f);
        (ui.SuccessPanel, ui.FailPanel) = (Hidden(Label("SuccessPanel", "Level complete").gameObject), Hidden(Label("FailPanel", "Level failed").gameObject));
        (ui.GamePlayMusic, ui.LevelFailMusic, ui.LevelCompleteMusic) = (Add<AudioSource>("Music"), Add<AudioSource>("FailSound"), Add<AudioSource>("CompleteSound"));
        (ui.ClickSoundEffect, ui.PopUpSoundEffect) = (Add<AudioSource>("Click"), Add<AudioSource>("PopUp"));
        ui.GamePlayMusic.Play();
        Click("Pause", ui.ShowPausePanelOnButtonPressed);
        Click("Resume", ui.ResumeGameOnButtonPressed, pause);
        Click("Restart", ui.RestartGameOnButtonPressed, pause);
        Click("Home", ui.BackToHomeOnButtonPressed, pause);
        Add<GpAds>("Ads");

        // The "Player" tag lets scripts find this object through FindGameObjectWithTag.
        var player = Obj("Player", tag: "Player");
        // This collider is what the fall trigger receives as the body that fell.
        var body = player.AddComponent<BoxCollider>();
        player.AddComponent<CollectableTrigger>();
        player.AddComponent<EnemyTrgger>().character = player.AddComponent<Animator>();
        var health = Add<PlayerHealth>("PlayerHealth");
        (health.healthSlider, health.ThirdPerson) = (Add<Slider>("Health"), player);
        (health.GameOverCutScene, health.GameOverCutSceneCanvas) = (Hidden(Obj("GameOverCutScene")), Hidden(Label("GameOverCanvas", "Game over").gameObject));
        health.healthSlider.value = 100;

        var popUps = Add<PointsPopUp>("PopUps");
        // The prefab labels sit under this hidden object, so Show skips them. Instantiate copies
        // only a label's own active flag, which is on, and gives the copy no parent, so the copies
        // do show.
        var prefabs = Hidden(Obj("Prefabs"));
        (popUps.PointsCollectionSound, popUps.PointsPanel) = (Add<AudioSource>("PointsSound"), Obj("PointsPanel"));
        (popUps.CoinPointsPrefab, popUps.BarPointsPrefab) = (Label("CoinPoints", "+10", prefabs).gameObject, Label("BarPoints", "+50", prefabs).gameObject);
        (popUps.DollarPointsPrefab, popUps.EnemyPointsPrefab) = (Label("DollarPoints", "+20", prefabs).gameObject, Label("EnemyPoints", "+20", prefabs).gameObject);
        popUps.BustedPrefab = Label("Busted", "Busted!", prefabs).gameObject;
        Add<TimerCounter>("TimerCounter").TimerMinutesText = Label("Timer", "");

        // Each pickup and the enemy become commands that send their collider to the player's
        // scripts: an exit message for the three pickups, an enter message for the enemy.
        foreach (var (name, tag, message) in new[] { ("coin", "Coin", "OnTriggerExit"), ("bar", "Bar", "OnTriggerExit"), ("dollar", "Dollar", "OnTriggerExit"), ("enemy", "Enemy", "OnTriggerEnter") })
        {
            var thing = Obj(name, tag: tag).AddComponent<BoxCollider>();
            thing.gameObject.AddComponent<Animation>();
            actions[name] = () => player.SendMessage(message, thing);
        }
        var fall = Obj("fall");
        fall.AddComponent<GameOver>();
        // The fall trigger gets the enter message with the player's collider, as if the player had
        // walked into it.
        actions["fall"] = () => fall.SendMessage("OnTriggerEnter", body);
        End();
    }

    /// <summary>Starts a scene: everything is built under one inactive root.</summary>
    static void Begin()
    {
        actions.Clear();
        root = new GameObject("Scene");
        // While the root is inactive, AddComponent only attaches scripts. Awake and OnEnable wait
        // until the root is activated, after every field is filled.
        root.SetActive(false);
    }

    /// <summary>Shows the saved points, as each of these screens does, then activates the scene.</summary>
    static void End()
    {
        Add<Points>("PointsDisplay").pointsText = Label("Points", "");
        // Activation wakes scripts breadth-first from the root. It skips objects that are hidden
        // themselves, and their scripts wait until those objects are shown.
        root.SetActive(true);
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent((parent ?? root).transform);
        return go;
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    static Text Label(string name, string text, GameObject parent = null)
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button Click(string name, Action click, GameObject parent = null)
    {
        actions[name] = click;
        // The label's text is the name in brackets, which is how Show lists a button.
        return Label(name, "[" + name + "]", parent).gameObject.AddComponent<Button>();
    }
}
