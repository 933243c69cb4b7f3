/*
 * Plays the example's scenes end to end, one job per fact, through text commands such as click,
 * touch, leave, hold, key, wait and answer, then reads screens, texts, PlayerPrefs and the host
 * log. A test stays in the menu that boot opens unless it loads MainMenuBlockot, MainMenu or
 * Gameplay. Timed checks step the host just short of a delay and then just past it, so each one
 * pins the delay's length. Cash figures are traced from what a test seeds into TotalCash, or from
 * the 600 that boot leaves.
 */
using Invector;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs that the example's scenes join: J01 to J13.</summary>
public class SceneJobTests : GameTest
{
    [Fact]
    public void J01_OnlyTheStatesScreenShows()
    {
        // The cash label formats the stored 70 as "$70" on the settings screen, which replaces the
        // main one.
        PlayerPrefs.SetInt("TotalCash", 70);
        Do("click Settings");
        Assert.True(Shown("SettingScreen"));
        Assert.False(Shown("MainScreen"));
        Assert.Equal("$70", TextOf("Cash"));
        // The first Back returns from settings to the main screen, and the second opens the exit
        // prompt.
        Do("click Back", "click Back");
        Assert.True(Shown("ExitScreen"));
        Assert.False(Shown("MainScreen"));
        Do("click ExitNo");
        Assert.True(Shown("MainScreen"));
        Assert.False(Shown("ExitScreen"));
        // Answering yes to Rate and More Games logs an OpenURL to the store pages built from the
        // app identifier and company name, then returns to the main screen.
        Do("click Rate", "click RateYes", "click MoreGames", "click MoreGamesYes");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier, Host.Log);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=" + Application.companyName, Host.Log);
        Assert.True(Shown("MainScreen"));
        // RateNo opens no page; only ExitYes sets QuitRequested.
        Do("click Rate", "click RateNo", "click Back", "click ExitYes");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void J02_PlayLoadsGameplayWithTheChosenHeroAtTheSpawnPoint()
    {
        // Mission 2 and an unlocked hero 1 are seeded; Play then Next moves the carousel to index
        // 1, which is selectable.
        PlayerPrefs.SetInt("CurrentMission", 2);
        PlayerPrefs.SetInt("UnlockPlayer1", 1);
        Do("click Play", "click Next");
        The<UIManager>().SelectButton();
        // The loading bar shows before the scene changes; 0.04 seconds later Gameplay is active
        // with Hero1 at (400, 0, 0) and no Hero0.
        Assert.True(Shown("LoadingBar"));
        Host.Run(0.04f);
        Assert.Equal("Gameplay", Scene);
        Assert.Equal(new Vector3(400, 0, 0), Find("Hero1").transform.position);
        Assert.False(Shown("Hero0"));
        Load("MainMenuBlockot");
        // LoadNewSceneStart.GamePlay on a bare object is a second way into Gameplay, which takes
        // one frame.
        new GameObject("Start").AddComponent<LoadNewSceneStart>().GamePlay();
        Host.Frame();
        Assert.Equal("Gameplay", Scene);
    }

    [Fact]
    public void J03_CarouselWrapsAndBuysWithCashOrNot()
    {
        PlayerPrefs.SetInt("TotalCash", 600);
        // Previous from index 0 wraps to 3, the last hero, priced at $2000, so it shows Buy rather
        // than Select.
        Do("click Play", "click Previous");
        Assert.Equal(3, PlayerSelection.currentIndex);
        Assert.True(Shown("HeroModel3"));
        Assert.Equal("$2000", TextOf("PriceText"));
        Assert.True(Shown("Buy"));
        Assert.False(Shown("Select"));
        // Next from 3 wraps back to 0, which is owned.
        Do("click Next");
        Assert.Equal(0, PlayerSelection.currentIndex);
        Assert.True(Shown("Select"));
        // Hero 1 costs 500: BuyNo leaves cash at 600, and BuyYes takes it to 100 and stores
        // UnlockPlayer1 as 1.
        Do("click Next", "click Buy", "click BuyNo");
        Assert.False(Shown("BuyConfirmation"));
        Assert.Equal(600, Cash);
        Do("click Buy", "click BuyYes");
        Assert.Equal(100, Cash);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockPlayer1"));
        Assert.True(Shown("Select"));
        // Hero 2 costs more than the 100 left, so Buy shows NotEnoughCash instead of the
        // confirmation; the in-app offer grants nothing while the store refuses payment.
        Do("click Next", "click Buy");
        Assert.True(Shown("NotEnoughCash"));
        Assert.False(Shown("BuyConfirmation"));
        Do("click BuyInApp");
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockPlayer2"));
        Assert.Equal(100, Cash);
        Do("click DontBuyInApp");
        Assert.False(Shown("NotEnoughCash"));
    }

    [Fact]
    public void J04_InAppPurchasesGrantOnlyWhenPaid()
    {
        // With pays false, neither the buttons nor PurchasePlayer grant anything or raise an
        // alert.
        Do("click RemoveAds", "click UnlockAll");
        The<UIManager>().PurchasePlayer("unlock_player1");
        Assert.False(PlayerPrefs.HasKey("RemoveAds"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockPlayer1"));
        Assert.Null(Alert);
        // Once payment succeeds, each product grants only its own key: unlock_player2 sets
        // UnlockPlayer2 and leaves UnlockPlayer1 at 0.
        Services.AppStore.pays = true;
        Do("click RemoveAds");
        Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
        The<UIManager>().PurchasePlayer("unlock_player2");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockPlayer2"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockPlayer1"));
        // UnlockAll then unlocks hero 1 as well and raises the "Purchases" alert.
        Do("click UnlockAll");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockPlayer1"));
        Assert.Equal("Purchases", Alert);
    }

    [Fact]
    public void J05_VideosPayCash()
    {
        PlayerPrefs.SetInt("TotalCash", 10);
        // FreeCash pays 250, so 10 becomes 260.
        Do("click FreeCash");
        Assert.Equal(260, Cash);
        Load("MainMenu");
        // The MainMenu scene's WatchVideo pays 25 (260 to 285) and raises "Congrats!".
        Do("click WatchVideo");
        Assert.Equal(285, Cash);
        Assert.Equal("Congrats!", Alert);
    }

    [Fact]
    public void J06_AMissionRunsFromItsPointToItsReward()
    {
        // Seeded at 100 so that the 500 reward lands at 600.
        PlayerPrefs.SetInt("TotalCash", 100);
        Load("Gameplay");
        Assert.True(Shown("Mission0"));
        Assert.False(Shown("Mission1"));
        // The panel shows after the hero stays 2 seconds on the point, and leaving the point hides
        // it.
        Do("touch MissionPoint Hero0", "wait 2");
        Assert.True(Shown("MissionPanel"));
        Do("leave MissionPoint Hero0");
        Assert.False(Shown("MissionPanel"));
        Do("touch MissionPoint Hero0", "wait 2");
        // Mission 0's objective names its target of 4.
        Assert.Equal("Kill 4 gangsters", TextOf("Objective"));
        Do("click Accept");
        Assert.True(Shown("MissionStart0"));
        Assert.False(Shown("MissionPanel"));
        // Zeroing the health of every active gangster under Mission0 makes the kills;
        // Congratulations must appear between 2.9 and 3.05 seconds later.
        foreach (v_AIController ai in Find("Mission0").GetComponentsInChildren<v_AIController>(false)) ai.currentHealth = 0;
        Host.Run(2.9f);
        Assert.False(Shown("Congratulations"));
        Host.Run(0.15f);
        Assert.True(Shown("Congratulations"));
        Assert.Equal("$500", TextOf("Reward"));
        Assert.Equal(600, Cash);
        // Next stores mission 1 and shows its object; Decline then returns to MainMenuBlockot
        // after one frame.
        Do("click Next");
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentMission"));
        Assert.True(Shown("Mission1"));
        The<CustomGameManager>().Decline();
        Host.Frame();
        Assert.Equal("MainMenuBlockot", Scene);
    }

    [Fact]
    public void J07_FlightAndClimbing()
    {
        Load("Gameplay");
        GameObject hero = Find("Hero0");
        // Before Fly, holding U for 0.1 seconds must not lift the hero.
        Do("hold U", "wait 0.1", "release U");
        Assert.Equal(0, hero.transform.position.y);
        // Fly drops gravity to -0.05, shows the Up button and sets the animator's fly flag.
        Do("click Fly");
        Assert.Equal(-0.05f, Physics.gravity.y);
        Assert.True(Shown("Up"));
        Assert.True(hero.GetComponent<Animator>().GetBool("fly"));
        // Holding U climbs to between 20 and 30 units after 5 seconds, and to between 40 and 40.11
        // after 10.
        Do("hold U", "wait 5");
        Assert.InRange(hero.transform.position.y, 20, 30);
        Do("wait 5", "release U");
        Assert.InRange(hero.transform.position.y, 40, 40.11f);
        // Key F ends flight, restoring -9.8 gravity and hiding Up; key K then plays PlayerKick.
        Do("key F");
        Assert.Equal(-9.8f, Physics.gravity.y);
        Assert.False(Shown("Up"));
        Do("key K");
        Assert.True(hero.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("PlayerKick"));
    }

    [Fact]
    public void J07_TakeOffLiftsTheHeroFromItsOwnHeight()
    {
        Load("Gameplay");
        GameObject hero = Find("Hero0");
        // Starting at y = -20, the hero must be above -20 within 0.2 seconds of Fly, so the lift
        // starts from its own height and not from a fixed one.
        hero.transform.position = new Vector3(0, -20, 0);
        Do("click Fly", "wait 0.2");
        Assert.True(hero.transform.position.y > -20);
        // Restarting from the pause panel must restore normal gravity.
        Do("click Pause", "click Restart");
        Assert.Equal(-9.8f, Physics.gravity.y);
    }

    [Fact]
    public void J07_HeroThreesJumpAttackOnTheGroundHitsAllWithinTen()
    {
        // Index 3 is set before loading so that Gameplay spawns Hero3, which has Kick but no Fly.
        PlayerSelection.currentIndex = 3;
        Load("Gameplay");
        Assert.True(Shown("Kick"));
        Assert.False(Shown("Fly"));
        // A Human-tagged AI 2 units away must die, while an Enemy-tagged AI 30 units away must
        // live.
        var human = new GameObject("Human") { tag = "Human" };
        human.AddComponent<BoxCollider>();
        human.transform.position = new Vector3(2, 0, 0);
        AICharacterControl humanAi = human.AddComponent<AICharacterControl>();
        var far = new GameObject("Far") { tag = "Enemy" };
        far.AddComponent<BoxCollider>();
        far.transform.position = new Vector3(30, 0, 0);
        v_AIController farAi = far.AddComponent<v_AIController>();
        v_AIController[] gangsters = Find("Mission0").GetComponentsInChildren<v_AIController>(false);
        // Without JumpAttack, no ground touch kills anyone.
        Do("touch HitGround Hero3");
        Do("touch HitGround Ground");
        Assert.DoesNotContain(gangsters, g => g.isDead);
        // After JumpAttack, the hero's own HitGround touch does nothing; only the touch by Ground
        // strikes.
        Do("click JumpAttack", "touch HitGround Hero3");
        Assert.DoesNotContain(gangsters, g => g.isDead);
        Do("touch HitGround Ground");
        Assert.All(gangsters, g => Assert.True(g.isDead));
        Assert.True(humanAi.isDead);
        Assert.False(farAi.isDead);
        // The strike also pushes the traffic car and spawns ground particles, which are gone
        // within 0.6 seconds.
        Assert.True(Find("TrafficCar").GetComponent<Rigidbody>().velocity.magnitude > 0);
        Assert.True(Shown("GroundParticles(Clone)"));
        Do("wait 0.6");
        Assert.False(Shown("GroundParticles(Clone)"));
    }

    [Fact]
    public void J08_GameOverPauseResumeRestartAndHome()
    {
        Load("Gameplay");
        CustomGameManager game = The<CustomGameManager>();
        // Pause sets timeScale to 0 and shows PausePanel.
        Do("click Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PausePanel"));
        // With the game paused, 5 seconds pass without MissionFailed, so its wait does not advance
        // while timeScale is 0.
        game.GameOverFunction();
        Host.Run(5);
        Assert.False(Shown("MissionFailed"));
        game.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PausePanel"));
        // After Resume the panel appears between 2.9 and 3.05 seconds.
        Host.Run(2.9f);
        Assert.False(Shown("MissionFailed"));
        Host.Run(0.15f);
        Assert.True(Shown("MissionFailed"));
        // Restart brings a new manager with no MissionFailed shown; HOme reaches MainMenuBlockot a
        // frame later.
        Do("click Restart");
        Assert.NotSame(game, The<CustomGameManager>());
        Assert.False(Shown("MissionFailed"));
        The<CustomGameManager>().HOme();
        Host.Frame();
        Assert.Equal("MainMenuBlockot", Scene);
    }

    [Fact]
    public void J08_ThePausePanelsHomeAndResumeAndSensitivity()
    {
        Load("Gameplay");
        Do("click Pause");
        // The panel's Yes and No buttons read Home and Resume; No closes the panel and restores
        // timeScale to 1.
        Assert.Equal("Home", Find("Yes").transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("Resume", Find("No").transform.GetChild(0).GetComponent<Text>().text);
        Do("click No");
        Assert.False(Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Do("click Pause");
        // Setting the slider shows the value with one decimal and stores it as MouseSensitivity.
        Find("Sensitivity").GetComponent<Slider>().value = 5;
        Assert.Equal("5.0", TextOf("SensitivityValue"));
        Assert.Equal(5, PlayerPrefs.GetFloat("MouseSensitivity"));
        // Yes goes to MainMenu and leaves timeScale at 1.
        Do("click Yes");
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void J09_AVehicleAtTheEndCompletesTheMission()
    {
        Load("Gameplay");
        // Only a vehicle at the end point opens MissionEndPanel; the hero does not.
        Do("touch MissionEnd Hero0");
        Assert.False(Shown("MissionEndPanel"));
        Do("touch MissionEnd Car");
        Assert.True(Shown("MissionEndPanel"));
        // In mission 0 FirstAid moves to Drop, and Congratulations follows between 1.9 and 2.05
        // seconds.
        Assert.Equal(Find("Drop").transform.position, Find("FirstAid").transform.position);
        Host.Run(1.9f);
        Assert.False(Shown("Congratulations"));
        Host.Run(0.15f);
        Assert.True(Shown("Congratulations"));
        // In mission 3 a Girls clone is placed at Drop instead, and FirstAid stays away from it.
        PlayerPrefs.SetInt("CurrentMission", 3);
        Load("Gameplay");
        Do("touch MissionEnd Car");
        Assert.Equal(Find("Drop").transform.position, Find("Girls(Clone)").transform.position);
        Assert.NotEqual(Find("Drop").transform.position, Find("FirstAid").transform.position);
    }

    [Fact]
    public void J10_MusicSwitchesStoreShowAndMute()
    {
        // MusicOff stores PlayMusics as 0, swaps the two buttons and mutes the menu music.
        Do("click Settings", "click MusicOff");
        Assert.Equal(0, PlayerPrefs.GetInt("PlayMusics"));
        Assert.True(Shown("MusicOn"));
        Assert.False(Shown("MusicOff"));
        Assert.True(Find("Music").GetComponent<AudioSource>().mute);
        // The stored switch carries across scenes: the hero's audio in Gameplay and the menu music
        // stay muted.
        Load("Gameplay");
        Assert.True(Find("Hero0").GetComponent<AudioSource>().mute);
        Load("MainMenuBlockot");
        Assert.True(Find("Music").GetComponent<AudioSource>().mute);
        Do("click Settings");
        Assert.True(Shown("MusicOn"));
        // MusicOn stores 1, unmutes the music and brings back MusicOff.
        Do("click MusicOn");
        Assert.Equal(1, PlayerPrefs.GetInt("PlayMusics"));
        Assert.False(Find("Music").GetComponent<AudioSource>().mute);
        Assert.True(Shown("MusicOff"));
        Load("Gameplay");
        Assert.False(Find("Hero0").GetComponent<AudioSource>().mute);
        Load("MainMenu");
        // MainMenu's own setters store false as 0 under PlaySounds and PlayMusics.
        The<MainMenu>().ChangeSoundSettings(false);
        The<MainMenu>().ChangeMusicSettings(false);
        Assert.Equal(0, PlayerPrefs.GetInt("PlaySounds"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayMusics"));
    }

    [Fact]
    public void J11_TheShopSellsForCashNotForUnpaidPurchases()
    {
        Load("MainMenu");
        // Cash1 spends 400 of the 600 and selects Runner.
        Do("click Shop", "click Cash1");
        Assert.Equal("Congrats!", Alert);
        Assert.Equal(200, Cash);
        Assert.Equal("Runner", EventHandlers.getPlayerSelected());
        // Cash3 is refused with "NO Cash" when 200 is left, and Buy2 with "Sorry!" while the store
        // refuses payment; neither changes a status.
        Do("click Cash3");
        Assert.Equal("NO Cash", Alert);
        Assert.Equal("Unpurchased", PlayerPrefs.GetString("Striker_Status"));
        Do("click Buy2");
        Assert.Equal("Sorry!", Alert);
        Assert.Equal("Unpurchased", PlayerPrefs.GetString("Flyer_Status"));
        // BuyPack1 adds 1000 only once paid: 200 stays 200, then becomes 1200.
        Do("click BuyPack1");
        Assert.Equal(200, Cash);
        Services.AppStore.pays = true;
        Do("click BuyPack1");
        Assert.Equal(1200, Cash);
        Assert.Equal("Congrats!", Alert);
        // Cash2 buys and selects Flyer; Select1 reselects Runner, and Flyer stays Purchased, also
        // after a reload.
        Do("click Cash2");
        Assert.Equal("Flyer", EventHandlers.getPlayerSelected());
        Do("click Select1");
        Assert.Equal("Runner", EventHandlers.getPlayerSelected());
        Assert.Equal("Purchased", PlayerPrefs.GetString("Flyer_Status"));
        Load("MainMenu");
        Do("click Shop");
        Assert.Equal("Purchased", PlayerPrefs.GetString("Flyer_Status"));
        // A paid Buy3 buys Striker, selects it and marks its status Selected.
        Do("click Buy3");
        Assert.Equal("You have purchased Striker successfully", The<AlertBox>().descTxt.text);
        Assert.Equal("Striker", EventHandlers.getPlayerSelected());
        Assert.Equal("Selected", PlayerPrefs.GetString("Striker_Status"));
    }

    [Fact]
    public void J12_TheMainMenuScreen()
    {
        Load("MainMenu");
        // The first Play in MainMenu raises "Alert!", and a later Play loads Gameplay.
        Do("click Play");
        Assert.Equal("Alert!", Alert);
        Do("click CashPacks");
        Assert.Equal("Cash Pack", Alert);
        // Share logs the app identifier.
        Do("click Share");
        Assert.Contains("Share: " + Application.identifier, Host.Log);
        // The labels follow updates: 600 + 10 shows as "$ 610", with a space, unlike the "$70" of
        // the other menu.
        EventHandlers.updateCash(10);
        Assert.Equal("$ 610", TextOf("PlayerCash"));
        EventHandlers.updatePlayer("Titan");
        Assert.Equal("Titan", TextOf("PlayerName"));
        // After 10.3 seconds the slideshow shows Slide1.
        Do("wait 10.3");
        Assert.Equal("Slide1", The<MainMenu>().MainScreen.overrideSprite.name);
        // The exit dialog quits only on a yes answer.
        Do("click Exit", "answer no");
        Assert.False(Host.QuitRequested);
        Do("click Play");
        Assert.Equal("Gameplay", Scene);
        Load("MainMenu");
        Do("click Exit", "answer yes");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void J13_StatisticsShowASecondAfterOpening()
    {
        Load("MainMenu");
        // 3725 seconds is 3600 + 120 + 5, so the timer must read "01h 02m 05s".
        EventHandlers.UpdateGangsterKills(3);
        EventHandlers.UpdateCivilianKills(2);
        EventHandlers.UpdateGameTime(3725);
        EventHandlers.updatePlayer("Flyer");
        Do("click Stats");
        Statististics stats = The<Statististics>();
        // The texts are still empty 0.9 seconds after opening and are filled by 1.05.
        Host.Run(0.9f);
        Assert.Equal("", stats.GameplayTimerTxt.text);
        Host.Run(0.15f);
        Assert.Equal("Flyer", stats.SelectedPlayerNameTxt.text);
        // Cash is unchanged at 600, and the kill counts show as plain numbers.
        Assert.Equal("$ 600", stats.PlayerCashTxt.text);
        Assert.Equal("2", stats.TotalKills_CiviliansTxt.text);
        Assert.Equal("3", stats.TotalKills_GangstersTxt.text);
        Assert.Equal("01h 02m 05s", stats.GameplayTimerTxt.text);
    }
}
