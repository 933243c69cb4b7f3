// The scenes that the scripts load, built in code with only the objects and the wiring that their
// jobs use, as a scene's inspector would wire them.
using System;
using Invector;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Both are replaced by every Build, so the helpers and scene builders always attach to the
    /// scene now loading; Popup reads canvas directly.
    /// </summary>
    static Transform canvas, prefabs;

    public static void Build(string name)
    {
        // Named Canvas because Program.Screens finds it by that name; each load makes a new one.
        canvas = new GameObject("Canvas", typeof(RectTransform)).transform;
        prefabs = new GameObject("Prefabs").transform;
        // Objects parented here, such as the Loading object, the ground particles and the girls,
        // are inactive in the hierarchy while the scripts hold them as prefabs.
        prefabs.gameObject.SetActive(false);
        // Runs before the scene's own builder, so every scene has a UIController and the hidden
        // AlertBox is always the canvas's first child.
        Controller();
        if (name == "MainMenuBlockot") MainMenuBlockot();
        else if (name == "Gameplay") Gameplay();
        else if (name == "MainMenu") MainMenu();
    }

    static GameObject Ui(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name, typeof(RectTransform));
        // Parented with worldPositionStays false, so the object keeps its local layout under the
        // parent; it is shown or hidden only after it is parented.
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Btn(string name, Transform parent, UnityAction click = null, string label = null)
    {
        GameObject go = Ui(name, parent);
        go.AddComponent<Image>();
        Button b = go.AddComponent<Button>();
        // The label is the button's only child, at index 0, where Controller and Program.Parts
        // look for it; it shows the name unless another label is given.
        Label("Label", go.transform, label ?? name);
        // Buttons made without a click action get no listener here.
        if (click != null) b.onClick.AddListener(click);
        return b;
    }

    /// <summary>A hidden popup: a question and two buttons.</summary>
    static GameObject Popup(string name, string question, string yes, UnityAction onYes, string no, UnityAction onNo)
    {
        // Hidden and always placed on the current canvas, with the question, the yes button and
        // the no button as its children in that order.
        GameObject popup = Ui(name, canvas, false);
        Label("Question", popup.transform, question);
        Btn(yes, popup.transform, onYes);
        Btn(no, popup.transform, onNo);
        return popup;
    }

    static GameObject Thing(string name, Transform parent, Vector3 position, string tag = "Untagged", bool active = true)
    {
        // The tag is set as the object is made; the position is set after parenting and is a world
        // position, so a child's position is not relative to its parent.
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent, false);
        go.transform.position = position;
        go.SetActive(active);
        return go;
    }

    static T Solid<T>(GameObject go, bool trigger = false) where T : Collider
    {
        T c = go.AddComponent<T>();
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>Every scene's UIController, with its AlertBox and the Loading prefab.</summary>
    static void Controller()
    {
        GameObject alert = Ui("AlertBox", canvas, false);
        // The AlertBox object on the canvas is itself handed to the UIController as
        // AlertBoxPrefab, so the prefab is this hidden instance.
        AlertBox box = alert.AddComponent<AlertBox>();
        box.titleTxt = Label("Title", alert.transform);
        box.descTxt = Label("Description", alert.transform);
        box.actionBtn = Btn("AlertButton", alert.transform);
        // Reads the Label child that Btn put at index 0.
        box.btnTxt = box.actionBtn.transform.GetChild(0).GetComponent<Text>();
        GameObject loading = Ui("Loading", prefabs);
        loading.AddComponent<Loading>();
        Label("Text", loading.transform, "Loading...");
        // IntegrationManager looks up a UIController with FindObjectOfType for every dialog and
        // scene load, so each scene builds this one; it sits outside the canvas and never prints
        // as a screen.
        UIController ui = new GameObject("UIController").AddComponent<UIController>();
        ui.AlertBoxPrefab = alert;
        ui.MainCanvas = canvas.gameObject;
        ui._LoadingPrefab = loading;
    }

    static void MainMenuBlockot()
    {
        UIManager ui = new GameObject("UIManager").AddComponent<UIManager>();
        // The Header with the cash label is the first visible screen of this scene.
        ui.totalCash = Label("Cash", Ui("Header", canvas).transform);
        Transform main = Ui("MainScreen", canvas).transform;
        Btn("Play", main, () => ui.openMenu("PlayerSelection"));
        Btn("Settings", main, () => ui.openMenu("Setting"));
        Btn("Rate", main, () => ui.openMenu("rate"));
        Btn("MoreGames", main, () => ui.openMenu("moreGames"));
        Btn("RemoveAds", main, () => ui.remove_Ads("remove_ads"));
        Btn("UnlockAll", main, () => ui.unlockAll("unlock_all"));
        Btn("FreeCash", main, ui.WatchVideoToContinue);
        Btn("Back", main, ui.backBtnClick);
        ui.MainMenuScreen = main.gameObject;

        Transform setting = Ui("SettingScreen", canvas, false).transform;
        GameObject music = new GameObject("Music");
        SoundController sound = music.AddComponent<SoundController>();
        sound.Audios = sound.mysource = music.AddComponent<AudioSource>();
        sound.on = Btn("MusicOn", setting, sound.MusicOn).gameObject;
        sound.off = Btn("MusicOff", setting, sound.MusicOff).gameObject;
        Btn("Back", setting, ui.backBtnClick);
        ui.SettingScreen = setting.gameObject;

        Transform selection = Ui("SelectionScreen", canvas, false).transform;
        PlayerSelection heroes = new GameObject("PlayerSelection").AddComponent<PlayerSelection>();
        // Prices and playersIds run parallel to Players by index, so hero 2 costs 1000 and has the
        // id unlock_player2, while hero 0 is free.
        heroes.Prices = new[] { 0, 500, 1000, 2000 };
        heroes.playersIds = new[] { "unlock_player0", "unlock_player1", "unlock_player2", "unlock_player3" };
        heroes.Players = new GameObject[4];
        // The four hero models are roots outside the canvas, and only HeroModel0 starts active.
        for (int i = 0; i < 4; i++) heroes.Players[i] = Thing("HeroModel" + i, null, Vector3.zero, "Untagged", i == 0);
        Btn("Previous", selection, heroes.Previous);
        Btn("Next", selection, heroes.Next);
        // PriceImage is a plain object that holds PriceText, so hiding it hides the price label
        // too.
        heroes.PriceImage = Ui("Price", selection);
        heroes.PriceText = Label("PriceText", heroes.PriceImage.transform);
        heroes.buyBtn = Btn("Buy", selection, heroes.Buy).gameObject;
        heroes.selectBtn = Btn("Select", selection, ui.SelectButton).gameObject;
        Btn("Back", selection, ui.backBtnClick);
        ui.PlayerSelectionScreen = selection.gameObject;
        // The popups come after the selection screen, so the canvas order is AlertBox, Header,
        // MainScreen, SettingScreen, SelectionScreen, the five popups, then LoadingBar, and
        // Program.Screens prints the active ones in that order.
        heroes.BuyConfirmation = Popup("BuyConfirmation", "Buy this hero?", "BuyYes", heroes.BuyYes, "BuyNo", heroes.BuyNo);
        heroes.InsuffecientcoinsPanel = Popup("NotEnoughCash", "Not enough cash. Buy it from the store?", "BuyInApp", heroes.BuyInApp, "DontBuyInApp", heroes.DontBuyInApp);
        ui.ExitScreen = Popup("ExitScreen", "Do you want to exit?", "ExitYes", ui.exitYesBtnClick, "ExitNo", ui.exitNoBtnClick);
        ui.rateUsPopUp = Popup("RatePopup", "Rate us?", "RateYes", ui.rateBtnClick, "RateNo", ui.rateNoBtnClick);
        ui.moreGamePopUp = Popup("MoreGamesPopup", "See more games?", "MoreGamesYes", ui.MoreGamesYesBtnClick, "MoreGamesNo", ui.MoreGamesNoBtnClick);
        ui.LoadingBar = Ui("LoadingBar", canvas, false);
        Label("Text", ui.LoadingBar.transform, "Loading...");
    }

    /// <summary>
    /// The number of gangsters in each mission, indexed 0 to 8; mission 2 gets 6 gangsters and the
    /// objective Kill 6 gangsters.
    /// </summary>
    static readonly int[] Targets = { 4, 5, 6, 5, 3, 6, 5, 5, 5 };

    static void Gameplay()
    {
        CustomGameManager game = new GameObject("GameManager").AddComponent<CustomGameManager>();
        GameObject ground = Thing("Ground", null, Vector3.zero);
        ground.layer = 10;
        // A 4000 by 4000 box, 1 high, with its center 0.5 below the object, so its top face lies
        // at y = 0, where the spawn points and heroes stand.
        Solid<BoxCollider>(ground).size = new Vector3(4000, 1, 4000);
        ground.GetComponent<BoxCollider>().center = new Vector3(0, -0.5f, 0);
        GameObject particles = Thing("GroundParticles", prefabs, Vector3.zero);

        // Six parallel arrays, one entry per mission, all indexed by the same mission number.
        game.SpawnPoint = new Transform[9];
        game.MissionObjects = new GameObject[9];
        game.MissionStartObject = new GameObject[9];
        game.LevelObjectives = new string[9];
        game.MissionCash = new int[9];
        game.MissionTime = new float[9];
        for (int m = 0; m < 9; m++)
        {
            // Missions are 200 apart along x, so mission 3 spawns at (600, 0, 0).
            Vector3 spawn = new Vector3(m * 200, 0, 0);
            game.SpawnPoint[m] = Thing("SpawnPoint" + m, null, spawn).transform;
            // Mission and start objects begin hidden, and everything parented to a mission object
            // stays inactive until that object is activated.
            game.MissionObjects[m] = Thing("Mission" + m, null, spawn, "Untagged", false);
            game.MissionStartObject[m] = Thing("MissionStart" + m, null, spawn, "Untagged", false);
            game.LevelObjectives[m] = "Kill " + Targets[m] + " gangsters";
            // The reward grows by 100 a mission, from 500 for mission 0 to 1300 for mission 8, and
            // every mission gets a time of 120.
            game.MissionCash[m] = 500 + 100 * m;
            game.MissionTime[m] = 120;
            Transform mission = game.MissionObjects[m].transform;
            // A trigger carrying MissionPoint, 5 units along z from the spawn, inside the mission
            // object.
            Solid<BoxCollider>(Thing("MissionPoint", mission, spawn + new Vector3(0, 0, 5)), true).gameObject.AddComponent<MissionPoint>();
            for (int g = 1; g <= Targets[m]; g++)
            {
                // Gangsters stand in a row 4 units along x, 1.5 apart along z, so mission 0's four
                // stand at z 1.5, 3, 4.5 and 6; each is tagged Enemy and reports its death to
                // GangsterKilled.
                GameObject gangster = Thing("Gangster" + g, mission, spawn + new Vector3(4, 0, g * 1.5f), "Enemy");
                Solid<BoxCollider>(gangster);
                gangster.AddComponent<v_AIController>().onDead.AddListener(game.GangsterKilled);
            }
        }
        GameObject traffic = Thing("TrafficCar", null, new Vector3(-4, 0, 0), "TrafficVehicle");
        Solid<BoxCollider>(traffic);
        // Gravity is off on the traffic car's Rigidbody, so it is not pulled down on each physics
        // step.
        traffic.AddComponent<Rigidbody>().useGravity = false;

        game.Players = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // All four heroes start active at the origin and are tagged Player.
            GameObject hero = Thing("Hero" + i, null, Vector3.zero, "Player");
            hero.AddComponent<Animator>();
            hero.AddComponent<AudioSource>();
            Solid<BoxCollider>(hero);
            // Each hero gets a trigger child that carries hitGroundScript, pointed back at the
            // hero and at the shared ground particles.
            hitGroundScript hit = Solid<BoxCollider>(Thing("HitGround", hero.transform, Vector3.zero), true).gameObject.AddComponent<hitGroundScript>();
            hit.player = hero;
            hit.groundParticles = particles;
            game.Players[i] = hero;
        }
        game.camera = Thing("UpCamera", null, Vector3.zero, "Untagged", false);

        // The Car and the MissionEnd trigger share the point (0, 0, 50), with FirstAid 10 along x
        // from it and Drop 10 further along z.
        Solid<BoxCollider>(Thing("Car", null, new Vector3(0, 0, 50), "Vehicle"));
        Thing("FirstAid", null, new Vector3(10, 0, 50), "FirstAid");
        Thing("Drop", null, new Vector3(0, 0, 60), "Drop");
        GameObject end = Thing("MissionEnd", null, new Vector3(0, 0, 50));
        Solid<BoxCollider>(end, true);
        end.AddComponent<MissionEndScript>().girls = Thing("Girls", prefabs, Vector3.zero);

        Transform hud = Ui("HUD", canvas).transform;
        game.TotalCoins = Label("Coins", hud);
        game.FlyButton = Btn("Fly", hud, game.FlyFunction);
        game.UpButton = Btn("Up", hud, () => game.Up(true));
        // The Up button starts hidden, and its handler always passes true.
        game.UpButton.gameObject.SetActive(false);
        game.HulkKickButton = Btn("Kick", hud, game.HulkKick);
        game.HulkJumpAttack = Btn("JumpAttack", hud, game.HulkJumpAttackFunction);
        Btn("Pause", hud, game.Pause);

        game.MissionHandlerPanel = Ui("MissionPanel", canvas, false);
        PlayingText typing = game.MissionHandlerPanel.AddComponent<PlayingText>();
        // message gets the same array as LevelObjectives, not a copy, so a change to either shows
        // in both.
        typing.message = game.LevelObjectives;
        typing.myText = Label("Objective", game.MissionHandlerPanel.transform);
        typing.rewardText = Label("Reward", game.MissionHandlerPanel.transform);
        Btn("Accept", game.MissionHandlerPanel.transform, game.AcceptButton);
        Btn("Decline", game.MissionHandlerPanel.transform, game.Decline);

        game.ShowHidePanel = Ui("MissionEndPanel", canvas, false);
        Label("Text", game.ShowHidePanel.transform, "Delivered!");
        game.CongratulationScreen = Ui("Congratulations", canvas, false);
        Label("Title", game.CongratulationScreen.transform, "Mission complete");
        game.MissionReward = Label("Reward", game.CongratulationScreen.transform);
        Btn("Next", game.CongratulationScreen.transform, game.NextMission);
        Btn("Home", game.CongratulationScreen.transform, game.HOme);
        game.MissionFailedPanel = Ui("MissionFailed", canvas, false);
        Label("Title", game.MissionFailedPanel.transform, "Mission failed");
        Btn("Restart", game.MissionFailedPanel.transform, game.Restart);
        Btn("Home", game.MissionFailedPanel.transform, game.HOme);

        game.PausePanel = Ui("PausePanel", canvas, false);
        UIPauseGame pause = game.PausePanel.AddComponent<UIPauseGame>();
        pause.TitleTxt = Label("Title", game.PausePanel.transform);
        pause.DescriptionTxt = Label("Description", game.PausePanel.transform);
        // Yes and No get no listener here.
        pause.YesBtn = Btn("Yes", game.PausePanel.transform);
        pause.NoBtn = Btn("No", game.PausePanel.transform);
        Btn("Restart", game.PausePanel.transform, game.Restart);
        // Sensitivity runs from 1 to 10, and every change of value calls UpdateSensTxt.
        pause.SensSlider = Ui("Sensitivity", game.PausePanel.transform).AddComponent<Slider>();
        pause.SensSlider.minValue = 1;
        pause.SensSlider.maxValue = 10;
        pause.SensSlider.onValueChanged.AddListener(pause.UpdateSensTxt);
        pause.SensTxt = Label("SensitivityValue", game.PausePanel.transform);
    }

    static readonly string[] Heroes = { "Runner", "Flyer", "Striker", "Titan" };

    static void MainMenu()
    {
        GameObject mainScreen = Ui("MainMenuScreen", canvas);
        Transform main = mainScreen.transform;
        GameObject shop = Ui("ShopScreen", canvas, false), stats = Ui("StatsScreen", canvas, false);
        MainMenu menu = mainScreen.AddComponent<MainMenu>();
        menu.MainScreen = Ui("Slide", main).AddComponent<Image>();
        menu.MainScreens = new[] { new Sprite { name = "Slide1" }, new Sprite { name = "Slide2" } };
        menu._playScreens = true;
        menu.SelectedPlayerNameTxt = Label("PlayerName", main);
        menu.PlayerCashTxt = Label("PlayerCash", main);
        // Play, WatchVideo, Share, CashPacks and Exit get no listener here; Shop and Stats only
        // show their hidden screens, and each Back button hides its screen again.
        menu.PlayBtn = Btn("Play", main);
        menu.WatchVideoBtn = Btn("WatchVideo", main);
        menu.SocializeBtn = Btn("Share", main);
        menu.cashBtn = Btn("CashPacks", main);
        Btn("Shop", main, () => shop.SetActive(true));
        Btn("Stats", main, () => stats.SetActive(true));
        menu.exitBtn = Btn("Exit", main);

        Shopping shopping = shop.AddComponent<Shopping>();
        shopping.PlayerToggleGroup = shop.AddComponent<ToggleGroup>();
        shopping.Players = new Shopping.PlayerItem[4];
        for (int i = 0; i < 4; i++)
        {
            // Item objects are numbered from 1 while the array counts from 0, so Players[0] lives
            // on Item1; cash prices run 400, 800, 1200 and 1600, product ids run from player_1 to
            // player_4, and only the first hero is a local item.
            Transform item = Ui("Item" + (i + 1), shop.transform).transform;
            var p = new Shopping.PlayerItem { Name = Heroes[i], Description = "A hero of the city", CashValue = 400 * (i + 1), ProductID = "player_" + (i + 1), isLocalItem = i == 0 };
            p.NameTxt = Label("Name", item);
            p.DescriptionTxt = Label("Description", item);
            p.CashValueTxt = Label("CashValue", item);
            p.BuyValueTxt = Label("BuyValue", item);
            p.ProfileIcon = Ui("Icon", item).AddComponent<Image>();
            p.ProfileSprite = new Sprite { name = Heroes[i] };
            // These labels differ from the names, so Program.Screens shows them as [Cash1=Buy with
            // cash] and [Buy1=Buy in store].
            p.CashBtn = Btn("Cash" + (i + 1), item, null, "Buy with cash");
            p.BuyBtn = Btn("Buy" + (i + 1), item, null, "Buy in store");
            p.Selected = Ui("Select" + (i + 1), item).AddComponent<Toggle>();
            // All four toggles join the shop's one ToggleGroup.
            p.Selected.group = shopping.PlayerToggleGroup;
            shopping.Players[i] = p;
        }
        shopping.CashPacks = new Shopping.CashItem[3];
        for (int i = 0; i < 3; i++)
        {
            Transform item = Ui("Pack" + (i + 1), shop.transform).transform;
            // Packs hold 1000, 5000 and 10000 cash and are named like "1000 $", with the ids cp_1
            // to cp_3.
            int cash = new[] { 1000, 5000, 10000 }[i];
            var c = new Shopping.CashItem { Name = cash + " $", Description = "Cash pack", CashValue = cash, ProductID = "cp_" + (i + 1) };
            c.NameTxt = Label("Name", item);
            c.DescriptionTxt = Label("Description", item);
            c.ValueTxt = Label("Price", item);
            c.BuyBtn = Btn("BuyPack" + (i + 1), item);
            shopping.CashPacks[i] = c;
        }
        // Back is added after the items, so it prints last on the shop screen.
        Btn("Back", shop.transform, () => shop.SetActive(false));

        Statististics stat = stats.AddComponent<Statististics>();
        stat.SelectedPlayerNameTxt = Label("PlayerName", stats.transform);
        stat.PlayerCashTxt = Label("Cash", stats.transform);
        stat.TotalKills_CiviliansTxt = Label("CivilianKills", stats.transform);
        stat.TotalKills_GangstersTxt = Label("GangsterKills", stats.transform);
        stat.GameplayTimerTxt = Label("PlayTime", stats.transform);
        Btn("Back", stats.transform, () => stats.SetActive(false));
    }
}
