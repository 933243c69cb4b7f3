/*
 * Exercises the game's screens, vehicle, pickup, helicopter, joystick, map and effect scripts on
 * the GameTest host. Each test builds only the objects a script reads, often inside a
 * Host.Building() scope, and gives them to the script through its public fields or through Wire.
 * It then moves time on with Host.Frame or Host.Run and asserts on texts, active flags,
 * transforms, prefs and the host log. The shared sprites and the Settings, Die and Heli helpers
 * build fixtures that several tests reuse. Many timing checks come in pairs around a threshold,
 * such as 1.45 s and 1.55 s, so they show both that nothing happens early and that it has happened
 * by then.
 */
using System.Linq;
using AltaLia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs whose scripts no example scene holds: J14 to J23, on the objects they need.</summary>
public class ComponentJobTests : GameTest
{
    /// <summary>
    /// Shared sprites given to the settings screen; tests compare against them with Assert.Same, so
    /// they prove the screen shows exactly the given on or off sprite.
    /// </summary>
    static Sprite on = new Sprite(), off = new Sprite();

    /// <summary>
    /// Builds a settings screen with sound, music and back buttons and the two sprites. It returns
    /// both toggles and the audio source so tests can click them and read the mute flag. The source
    /// sits on an object that holds a Camera, and J10 expects these buttons to mute that very
    /// source.
    /// </summary>
    static UISettingScreen Settings(out Button sound, out Button music, out AudioSource audio)
    {
        using (Host.Building())
        {
            audio = new GameObject("Camera", typeof(Camera)).AddComponent<AudioSource>();
            UISettingScreen s = new GameObject("Settings").AddComponent<UISettingScreen>();
            // Each Wire call pairs a member name of the screen with the object given for it; the
            // back button is wired but no test here clicks it.
            Wire(s, "btn_SoundToggle", sound = Btn());
            Wire(s, "btn_MusicToggle", music = Btn());
            Wire(s, "btn_Back", Btn());
            Wire(s, "sprite_On", on);
            Wire(s, "sprite_Off", off);
            return s;
        }
    }

    [Fact]
    public void J14_GameConfigurationScreensKeepEachValueUnderItsOwnKey()
    {
        // The cash is stored before any screen is built, so the 900 asserted later is the stored
        // value as the screens read it.
        GameConfiguration.SetIntegerPrefsValue(GameConfiguration.gameCashKey, 900);
        Text mainCash = Txt(), name = Txt(), cash = Txt();
        using (Host.Building())
        {
            UIMainScreen main = new GameObject("Main").AddComponent<UIMainScreen>();
            // The main screen gets every button it names, but only its cash text is checked.
            foreach (string b in new[] { "btn_SettingScreen", "btn_StaticsScreen", "btn_ShopScreen", "btn_FreeCash", "btn_Next", "btn_Back" }) Wire(main, b, Btn());
            Wire(main, "txt_TotalCash", mainCash);
            UIStaticsScreen stats = new GameObject("Stats").AddComponent<UIStaticsScreen>();
            Wire(stats, "btn_Back", Btn());
            Wire(stats, "txt_PlayerName", name);
            Wire(stats, "txt_TotalCash", cash);
        }
        Button sound, music;
        AudioSource audio;
        Settings(out sound, out music, out audio);
        // The texts are asserted only after one frame has run on the freshly built screens.
        Host.Frame();
        Assert.Equal("900", mainCash.text);
        Assert.Equal("900", cash.text);
        // The player name is expected as the literal four-letter text "null".
        Assert.Equal("null", name.text);
        // One click on sound is expected to write 1 under the sound key only. Music stays 0 and
        // cash stays 900, so each value lives under its own key, and only the sound button's
        // sprite turns to off.
        Click(sound);
        Assert.Equal(1, GameConfiguration.GetIntegerPrefsValue(GameConfiguration.gameSoundKey));
        Assert.Equal(0, GameConfiguration.GetIntegerPrefsValue(GameConfiguration.gameMusicKey));
        Assert.Equal(900, GameConfiguration.GetIntegerPrefsValue(GameConfiguration.gameCashKey));
        Assert.Same(off, sound.GetComponent<Image>().sprite);
        Assert.Same(on, music.GetComponent<Image>().sprite);
    }

    [Fact]
    public void J10_SettingSwitchesMuteAndUnmuteTheCameraSource()
    {
        Button sound, music;
        AudioSource audio;
        Settings(out sound, out music, out audio);
        Host.Frame();
        // Two clicks on the same button are expected to mute and then unmute the camera's source,
        // with the sprite going off and then back on; the sound button then toggles the same mute
        // flag.
        Click(music);
        Assert.True(audio.mute);
        Assert.Same(off, music.GetComponent<Image>().sprite);
        Click(music);
        Assert.False(audio.mute);
        Assert.Same(on, music.GetComponent<Image>().sprite);
        Click(sound);
        Assert.True(audio.mute);
        Click(sound);
        Assert.False(audio.mute);
    }

    [Fact]
    public void J15_TheHudShowsCashTimersKillsAndThreat()
    {
        // The HUD is built without a building scope, and every text and panel it touches is
        // assigned directly.
        UIGamePlayManager hud = new GameObject("HUD").AddComponent<UIGamePlayManager>();
        hud.CashTxt = Txt(); hud.TimerTxt = Txt(); hud._carRideTimeTxt = Txt(); hud._bikeRideTimeTxt = Txt();
        hud.GangsterKillCountTxt = Txt(); hud.CiviliansKillCountTxt = Txt();
        // The threat display lives on its own object, whose active flag the threat asserts below
        // check.
        hud.PoliceThreat = new GameObject("Police").AddComponent<PoliceFine>();
        hud.PoliceThreat.ThreatTxt = Txt();
        hud.CallerPanel = new GameObject("Caller");
        hud.ShootBtn = new GameObject("Shoot");
        hud.OnCarRidingMissionUI = new[] { new GameObject() };
        hud.OnBikeRidingMissionUI = new[] { new GameObject() };
        hud.OnGangsterKillsMissionUI = new[] { new GameObject() };
        hud.OnCiviliansKillsMissionUI = new[] { new GameObject() };
        hud.UpdateCollectedCash(50);
        Assert.Equal("$ 50", hud.CashTxt.text);
        // 3725 s is 1 h, 2 min and 5 s, hence "01h 02m 05s".
        hud.SetTimer(3725);
        Assert.Equal("01h 02m 05s", hud.TimerTxt.text);
        // 90000 s is 25 h, yet "01h 00m 00s" is expected: the hour field keeps only what is left
        // past a whole day (25 − 24 = 1).
        hud.SetTimer(90000);
        Assert.Equal("01h 00m 00s", hud.TimerTxt.text);
        // The expected text is the first argument minus the second (100 − 40 = 60 s, "00h 01m
        // 00s"). False as the third argument shows the text at alpha 0.5, while the bike call with
        // true shows 10 − 4 = 6 s at full alpha.
        hud.SetCarTimer(100, 40, false);
        Assert.Equal("00h 01m 00s", hud._carRideTimeTxt.text);
        Assert.Equal(0.5f, hud._carRideTimeTxt.shownAlpha);
        hud.SetBikeTimer(10, 4, true);
        Assert.Equal("00h 00m 06s", hud._bikeRideTimeTxt.text);
        Assert.Equal(1, hud._bikeRideTimeTxt.shownAlpha);
        // Gangster kills are shown as done/target, civilian kills as a bare count.
        hud.UpdateTargetKillsCount(2, 5);
        Assert.Equal("2/5", hud.GangsterKillCountTxt.text);
        hud.UpdateCivilianKillsCount(7);
        Assert.Equal("7", hud.CiviliansKillCountTxt.text);
        // A threat above zero shows the threat object with the level as its text; zero hides it.
        hud.UpdatePoliceThreatStatus(3, 5);
        Assert.True(hud.PoliceThreat.gameObject.activeSelf);
        Assert.Equal("3", hud.PoliceThreat.ThreatTxt.text);
        hud.UpdatePoliceThreatStatus(0, 5);
        Assert.False(hud.PoliceThreat.gameObject.activeSelf);
        hud.SetCallerStatus(false);
        hud.SetShootBtnStatus(false);
        Assert.False(hud.CallerPanel.activeSelf || hud.ShootBtn.activeSelf);
        // ResetMissionUI is expected to leave every object in all four mission UI groups inactive.
        hud.ResetMissionUI();
        Assert.DoesNotContain(hud.OnCarRidingMissionUI.Concat(hud.OnBikeRidingMissionUI).Concat(hud.OnGangsterKillsMissionUI).Concat(hud.OnCiviliansKillsMissionUI), g => g.activeSelf);
    }

    [Fact]
    public void J16_MissionCallsAlertsAndSceneLoads()
    {
        UICallMission call;
        using (Host.Building())
        {
            call = new GameObject("Call").AddComponent<UICallMission>();
            call.MessageBox = new GameObject("Box");
            call.MissionBody = new GameObject("Body");
            call.ObjectiveTxt = Txt(); call.RewardTxt = Txt(); call.TimeTxt = Txt();
            call.AcceptBtn = Btn(); call.DeclineBtn = Btn();
        }
        // Gangster missions show time as hours, minutes and seconds (3725 s → "01h 02m 05s") and
        // the reward followed by " $". The mission body is expected to be hidden afterwards.
        call.SetGangsterMissionAttributes("Kill 5", 500, 3725, 5);
        Assert.Equal("01h 02m 05s", call.TimeTxt.text);
        Assert.Equal("500 $", call.RewardTxt.text);
        Assert.False(call.MissionBody.activeSelf);
        // Accepting and declining both hide the whole call object; SetMissionScreenStatus(true)
        // reopens it between the two clicks.
        Click(call.AcceptBtn);
        Assert.False(call.gameObject.activeSelf);
        call.SetMissionScreenStatus(true);
        Click(call.DeclineBtn);
        Assert.False(call.gameObject.activeSelf);
        // Riding missions use a colon-separated time ending in a colon (100 s → "00: 01: 40:") and
        // put the vehicle name in front of the objective.
        call.SetRidingVehicleMissionAttributes("Ride", 300, 100, "Car");
        Assert.Equal("00: 01: 40:", call.TimeTxt.text);
        Assert.Equal("Car: Ride", call.ObjectiveTxt.text);
        // The ultimate killing format has no trailing colon: 61 s → "00: 01: 01".
        call.SetUltimateKillingMissionAttributes("All", 1, 61);
        Assert.Equal("00: 01: 01", call.TimeTxt.text);

        // With action "ok", the dialogue's text lands in the AlertBox description and the
        // alert-button click clears Alert.
        IntegrationManagerSays("T", "D", "ok");
        Assert.Equal("D", The<AlertBox>().descTxt.text);
        Do("click AlertButton");
        Assert.Null(Alert);
        // With action "main", the same click leaves Alert reporting the title "T".
        IntegrationManagerSays("T", "D", "main");
        Do("click AlertButton");
        Assert.Equal("T", Alert);
        // OpenScene is expected to show a Loading clone at once and to change the scene to
        // Gameplay only after one frame.
        The<UIController>().OpenScene("Gameplay");
        Assert.True(Shown("Loading(Clone)"));
        Host.Frame();
        Assert.Equal("Gameplay", Scene);
    }

    /// <summary>
    /// Shows a dialogue through the IntegrationManager instance with the button text fixed to "OK";
    /// in J16 the action string decides what the alert button does.
    /// </summary>
    static void IntegrationManagerSays(string title, string text, string action)
    {
        Zalrotro.IntegrationManager.Instance.ShowDialogue(title, text, "OK", action);
    }

    [Fact]
    public void J16_CallerAndResultScreensTypeTheirTexts()
    {
        // The caller is parented to a panel, and the yes click is expected to deactivate both of
        // them.
        GameObject panel = new GameObject("Panel");
        UICallerMission caller;
        using (Host.Building())
        {
            caller = new GameObject("Caller").AddComponent<UICallerMission>();
            caller.transform.SetParent(panel.transform);
            caller.callerMessages = new[] { "Hi" };
            caller.playerMessages = new[] { "Yo" };
            caller.callerMsg = Txt(); caller.playerMsg = Txt(); caller.yesBtn = Btn(); caller.noBtn = Btn();
        }
        // After one frame only the first letter of the caller's line is shown and the player's
        // line is still empty; 0.1 s later both lines are complete.
        Host.Frame();
        Assert.Equal("H", caller.callerMsg.text);
        Assert.Equal("", caller.playerMsg.text);
        Host.Run(0.1f);
        Assert.Equal("Hi", caller.callerMsg.text);
        Assert.Equal("Yo", caller.playerMsg.text);
        Click(caller.yesBtn);
        Assert.False(panel.activeSelf || caller.gameObject.activeSelf);

        UICompletedMission done;
        UIFailedMission failed;
        using (Host.Building())
        {
            done = new GameObject("Done").AddComponent<UICompletedMission>();
            done.objTxt = Txt(); done.descriptionTxt = Txt(); done.rewardTxt = Txt(); done.AcceptBtn = Btn();
            // The accept button starts inactive and is expected to become active only once the
            // description has been typed out.
            done.AcceptBtn.gameObject.SetActive(false);
            failed = new GameObject("Failed").AddComponent<UIFailedMission>();
            failed.objTxt = Txt(); failed.descriptionTxt = Txt(); failed.rewardTxt = Txt(); failed.AcceptBtn = Btn();
        }
        // Building the completed screen is expected to log a Mission_Completed analytics entry
        // before any attributes are set; the failed screen likewise logs Mission_Failed.
        Assert.Contains("Analytics: Mission_Completed", Host.Log);
        // The description is typed letter by letter: "W" at once and "Well" within 0.1 s.
        done.SetScreenAttributes("Obj", "Well", 100);
        Assert.Equal("W", done.descriptionTxt.text);
        Host.Run(0.1f);
        Assert.Equal("Well", done.descriptionTxt.text);
        Assert.True(done.AcceptBtn.gameObject.activeSelf);
        Click(done.AcceptBtn);
        Assert.False(done.gameObject.activeSelf);

        Assert.Contains("Analytics: Mission_Failed", Host.Log);
        failed.SetScreenAttributes("Obj", "Lost", 5);
        Host.Run(0.1f);
        Assert.Equal("Lost", failed.descriptionTxt.text);
        // The failed screen shows the reward as the bare number.
        Assert.Equal("5", failed.rewardTxt.text);
    }

    /// <summary>
    /// Builds a death screen with its texts, both buttons and both panels; the pay panel starts
    /// inactive and the video panel active, and the countdown test checks both states.
    /// </summary>
    static UIPlayerDie Die()
    {
        using (Host.Building())
        {
            UIPlayerDie die = new GameObject("Die").AddComponent<UIPlayerDie>();
            die.TimeTxt = Txt(); die.descriptionTxt = Txt(); die.fineTxt = Txt();
            die.PayFineBtn = Btn(); die.WatchVideoBtn = Btn();
            die.PayCashPanel = new GameObject("Pay");
            die.PayCashPanel.SetActive(false);
            die.WatchVideoPanel = new GameObject("Video");
            return die;
        }
    }

    [Fact]
    public void J16_PlayerDieCountsDownThenFinesOrPlaysAVideo()
    {
        UIPlayerDie die = Die();
        die.SetAttributes("Pay", 100);
        Assert.Equal("100", die.fineTxt.text);
        // The readings at 4 s (1 s left) and at 5.1 s (0 s left) fit a five-second countdown shown
        // in whole seconds. The video panel stays shown until zero, when the pay panel replaces
        // it.
        Host.Run(4);
        Assert.Equal("00h 00m 01s", die.TimeTxt.text);
        Assert.True(die.WatchVideoPanel.activeSelf);
        Host.Run(1.1f);
        Assert.Equal("00h 00m 00s", die.TimeTxt.text);
        Assert.True(die.PayCashPanel.activeSelf);
        Assert.False(die.WatchVideoPanel.activeSelf);
        // The cash is read from the "TotalCash" key. 99 is one short of the 100 fine, so paying
        // raises the "Sorry" alert and the screen stays open; at exactly 100 the payment leaves 0
        // and closes the screen.
        PlayerPrefs.SetInt("TotalCash", 99);
        Click(die.PayFineBtn);
        Assert.Equal("Sorry", Alert);
        Assert.True(die.gameObject.activeSelf);
        PlayerPrefs.SetInt("TotalCash", 100);
        Click(die.PayFineBtn);
        Assert.Equal(0, Cash);
        Assert.False(die.gameObject.activeSelf);
        // Reopening the screen hides the pay panel again and restarts the count: after 0.5 s it
        // reads 04 s (5 − 0.5 = 4.5, shown in whole seconds).
        die.gameObject.SetActive(true);
        Assert.False(die.PayCashPanel.activeSelf);
        Host.Run(0.5f);
        Assert.Equal("00h 00m 04s", die.TimeTxt.text);
        // A fresh screen is built for the video button, which is expected to close it before any
        // countdown has run.
        die = Die();
        Click(die.WatchVideoBtn);
        Assert.False(die.gameObject.activeSelf);
    }

    [Fact]
    public void J17_CarsSeatDropAndLoseTheirDrivers()
    {
        // The traffic count starts at 5, and destroying the car is expected to lower it to 4.
        new GameObject("Traffic").AddComponent<AIContoller>().currentVehicles = 5;
        CarComponents car = new GameObject("Car").AddComponent<CarComponents>();
        car.handleTrigger = new GameObject("Handle").transform;
        car.handleTrigger.position = new Vector3(2, 0, 0);
        car.door = new GameObject("Door").transform;
        car.sitPoint = new GameObject("Seat").transform;
        car.sitPoint.position = new Vector3(0, 1, 0);
        // The driver starts as a child of the car and carries an Animator and an AudioSource,
        // whose flag and clips the asserts read.
        GameObject driver = new GameObject("Driver", typeof(Animator), typeof(AudioSource));
        driver.transform.SetParent(car.transform);
        car.driver = driver.transform;
        car.dialogue = new[] { new AudioClip("line", 2) };
        car.deathSoundClips = new[] { new AudioClip("death", 1) };
        // After one frame the driver is expected to be at the seat with the Driving flag set.
        Host.Frame();
        Assert.Equal(new Vector3(0, 1, 0), driver.transform.position);
        Assert.True(driver.GetComponent<Animator>().GetBool("Driving"));
        // Getting off to die moves the driver to the handle, detaches it from the car and plays
        // the dialogue clip. The death clip follows once the 2 s dialogue has ended (checked at
        // 2.05 s), and the driver is gone within 8 s more.
        car.getOff_Die();
        Assert.Equal(new Vector3(2, 0, 0), driver.transform.position);
        Assert.Null(driver.transform.parent);
        Assert.Equal("line", driver.GetComponent<AudioSource>().clip.name);
        Host.Run(2.05f);
        Assert.Equal("death", driver.GetComponent<AudioSource>().clip.name);
        Host.Run(8);
        // == is used rather than Assert.Null because a destroyed Unity object is still a reference
        // and only the overloaded operator reports it as null.
        Assert.True(driver == null);
        car.DestroyedAfterUSe = true;
        // Calling DestroyCarAfterUse twice still lowers the count only once, from 5 to 4; the car
        // itself is gone just after 5 s.
        car.DestroyCarAfterUse();
        car.DestroyCarAfterUse();
        Assert.Equal(4, AIContoller.manager.currentVehicles);
        Host.Run(5.05f);
        Assert.True(car == null);
    }

    [Fact]
    public void J17_ATankFiresEveryFireRateAndAPoliceDriverGetsOffToAim()
    {
        // The missile template sits under an inactive holder, so the template never runs in the
        // scene while its clones do.
        GameObject holder = new GameObject("Prefabs");
        holder.SetActive(false);
        GameObject missile = new GameObject("Missile");
        missile.transform.SetParent(holder.transform);
        missile.AddComponent<vProjectileControl>();
        missile.AddComponent<Rigidbody>().useGravity = false;
        CarComponents tank = new GameObject("Tank").AddComponent<CarComponents>();
        tank.myVehicle = CarComponents.vehicleType.Tank;
        tank.Missile = missile;
        tank.MissileFirePoint = new GameObject("FirePoint").transform;
        tank.shootParticle = new EllipsoidParticleEmitter[0];
        tank.turretTank = new GameObject("Turret").transform;
        // No missile by 1.45 s and one by 1.55 s puts the first shot at about 1.5 s after
        // Shoot(true).
        tank.Shoot(true);
        Host.Run(1.45f);
        Assert.False(Shown("Missile(Clone)"));
        Host.Run(0.1f);
        vProjectileControl shot = Find("Missile(Clone)").GetComponent<vProjectileControl>();
        // The clone is expected to carry the tank as damage sender and a maximum damage of 200,
        // and 0.05 s later to fly at 30 along z.
        Assert.Same(tank.transform, shot.damage.sender);
        Assert.Equal(200, shot.maxDamage);
        Host.Run(0.05f);
        Near(new Vector3(0, 0, 30), shot.GetComponent<Rigidbody>().velocity);
        Assert.InRange(tank.turretTank.localPosition.z, -1.66f, -0.1f);
        Host.Run(0.35f);
        Assert.Equal(-1.33f, tank.turretTank.localPosition.z, 3);

        // A car with a cop driver and no vehicle type set. Within 0.5 s, getOff_Aim is expected to
        // set the Police flag, move the cop to the handle and swing the door to 45 degrees about
        // y.
        CarComponents police = new GameObject("Police").AddComponent<CarComponents>();
        police.handleTrigger = new GameObject("Handle").transform;
        police.handleTrigger.position = new Vector3(4, 0, 0);
        police.door = new GameObject("Door").transform;
        police.sitPoint = new GameObject("Seat").transform;
        police.driver = new GameObject("Cop", typeof(Animator), typeof(AudioSource)).transform;
        police.deathSoundClips = new[] { new AudioClip("death", 1) };
        Host.Frame();
        police.getOff_Aim();
        Host.Run(0.5f);
        Assert.True(police.driver.GetComponent<Animator>().GetBool("Police"));
        Near(new Vector3(4, 0, 0), police.driver.position);
        Assert.Equal(45, police.door.localEulerAngles.y, 1);
    }

    [Fact]
    public void J17_APassengerWalksToTheCarSitsAndStandsOut()
    {
        GameObject agent = new GameObject("Agent", typeof(Animator));
        AgentPick pick = agent.AddComponent<AgentPick>();
        Transform stop = new GameObject("Stop").transform, seat = new GameObject("Seat").transform, stand = new GameObject("Stand").transform;
        // The agent starts at the origin; the stop is 5 units away on z, and the seat is offset
        // from the stop.
        stop.position = new Vector3(0, 0, 5);
        seat.position = new Vector3(1, 1, 5);
        stand.position = new Vector3(-3, 0, 0);
        Host.Frame();
        pick.Walk(stop, seat, true);
        // After 1 s the agent is walking with z near 1 (precision 1 rounds to one decimal). By 4 s
        // it sits, parented to the stop and placed on the seat.
        Host.Run(1);
        Assert.True(agent.GetComponent<Animator>().GetBool("Walk"));
        Assert.Equal(1, agent.transform.position.z, 1);
        Host.Run(3);
        Assert.True(agent.GetComponent<Animator>().GetBool("Sit"));
        Assert.Same(stop, agent.transform.parent);
        Assert.Equal(seat.position, agent.transform.position);
        // Standing out moves the agent to the stand point at once, detaches it, and destroys it
        // within 5.05 s.
        pick.StandOut(stand);
        Assert.Equal(stand.position, agent.transform.position);
        Assert.Null(agent.transform.parent);
        Host.Run(5.05f);
        Assert.True(agent == null);
    }

    [Fact]
    public void J18_ABoxIsPickedAtOnePointAndDroppedAtAChosenOne()
    {
        GameObject bike = new GameObject("Bike");
        BikeComponents comp = bike.AddComponent<BikeComponents>();
        // The bike starts marked for destruction after use; the pickup is expected to clear that
        // flag on its first frame, and the drop to set it again.
        comp.DestroyedAfterUSe = true;
        PickupBox picker;
        BoxDelivery delivery;
        using (Host.Building())
        {
            picker = new GameObject("Carrier").AddComponent<PickupBox>();
            picker.transform.SetParent(bike.transform);
            picker._parent = picker.transform;
            picker._pickPoint = new GameObject("Pick").transform;
            picker._dropPoint = new GameObject("DropHere").transform;
            picker._dropPoint.position = new Vector3(9, 0, 0);
            delivery = new GameObject("Delivery").AddComponent<BoxDelivery>();
            delivery.ParticleEffect = new GameObject("Effect").transform;
            delivery.GettingPoint = new[] { new GameObject("G0").transform, new GameObject("G1").transform, new GameObject("G2").transform };
            delivery.RandomPoints = new[] { new GameObject("R0").transform, new GameObject("R1").transform };
            // The getting points sit at x = 0, 1 and 2 so they are distinct; only random point 1
            // is moved, to z = 7.
            for (int i = 0; i < 3; i++) delivery.GettingPoint[i].position = new Vector3(i, 0, 0);
            delivery.RandomPoints[1].position = new Vector3(0, 0, 7);
            delivery.Picker = picker;
            picker.Delivery = delivery;
        }
        // After one frame, exactly one getting point is expected to be active with the particle
        // effect on it, while every random point stays hidden until a pickup.
        Host.Frame();
        Assert.False(comp.DestroyedAfterUSe);
        Assert.Single(delivery.GettingPoint, g => g.gameObject.activeSelf);
        Assert.Equal(delivery.GetPoint.position, delivery.ParticleEffect.position);
        Assert.DoesNotContain(delivery.RandomPoints, r => r.gameObject.activeSelf);
        GameObject box = new GameObject("Box", typeof(BoxCollider));
        Wire(picker, "_box", box);
        // Picking parents the box to the carrier and turns its collider off. Exactly one random
        // point becomes active, and it is both the destination and where the particle effect
        // moves.
        picker.PickedItem();
        Assert.Same(picker.transform, box.transform.parent);
        Assert.False(box.GetComponent<BoxCollider>().enabled);
        Transform chosen = delivery.RandomPoints.Single(r => r.gameObject.activeSelf);
        Assert.Same(chosen.gameObject, picker.DestinationPoint);
        Assert.Equal(chosen.position, delivery.ParticleEffect.position);
        // Dropping detaches the box at the drop point (9, 0, 0), turns its collider back on and
        // marks the bike for destruction again; the box itself is gone within 5.05 s.
        picker.DropedItem();
        Assert.Null(box.transform.parent);
        Assert.Equal(new Vector3(9, 0, 0), box.transform.position);
        Assert.True(box.GetComponent<BoxCollider>().enabled && comp.DestroyedAfterUSe);
        Host.Run(5.05f);
        Assert.True(box == null);
    }

    /// <summary>
    /// Builds a helicopter whose Rigidbody has gravity off and gives it two rotor controllers and a
    /// sound source. Its first child, Model, is the transform that J19 checks for tilt, and a
    /// HeliInputJoystick is placed in the scene for the joystick mode.
    /// </summary>
    internal static HelicopterController Heli(out Rigidbody body)
    {
        using (Host.Building())
        {
            GameObject heli = new GameObject("Heli", typeof(AudioSource));
            body = heli.AddComponent<Rigidbody>();
            body.useGravity = false;
            new GameObject("Model").transform.SetParent(heli.transform);
            HelicopterController c = heli.AddComponent<HelicopterController>();
            c.HelicopterModel = body;
            c.HelicopterSound = heli.GetComponent<AudioSource>();
            c.MainRotorController = new GameObject("Main").AddComponent<HeliRotorController>();
            c.SubRotorController = new GameObject("Sub").AddComponent<HeliRotorController>();
            new GameObject("Stick").AddComponent<HeliInputJoystick>();
            return c;
        }
    }

    [Fact]
    public void J19_TheHelicopterLiftsTurnsMovesTiltsAndLands()
    {
        Rigidbody body;
        HelicopterController heli = Heli(out body);
        // Holding speed-up for 0.2 s is expected to reach an engine force of 10, a rotor speed of
        // 800 and a sound pitch of 0.25, and to lift the body and turn the main rotor.
        heli.speedup_pointerdown();
        Host.Run(0.2f);
        heli.speedup_pointerup();
        Assert.Equal(10, heli.EngineForce);
        Assert.Equal(800, heli.MainRotorController.RotarSpeed);
        Assert.Equal(0.25f, heli.HelicopterSound.pitch);
        Assert.True(body.velocity.y > 0);
        Assert.NotEqual(Quaternion.identity.eulerAngles, heli.MainRotorController.transform.localEulerAngles);
        // A 0.1 s hold on speed-down takes the force from 10 to 7.5.
        heli.speeddown_pointerdown();
        Host.Run(0.1f);
        heli.speeddown_pointerup();
        Assert.Equal(7.5f, heli.EngineForce);
        // Forward and right held together give hMove (1, 1). After 0.5 s the body moves forward,
        // yaws, and its model tilts between 0.1 and 20 degrees about x.
        heli.Forward_move_pointerdown();
        heli.Right_move_pointerdown();
        Host.Run(0.5f);
        Assert.Equal(new Vector2(1, 1), heli.hMove);
        Assert.True(body.velocity.z > 0);
        Assert.True(body.angularVelocity.y > 0);
        Assert.InRange(body.transform.GetChild(0).localEulerAngles.x, 0.1f, 20);
        // Releasing both and pressing left gives hMove (-1, 0), so the forward component returns
        // to 0 when it is released.
        heli.Forward_move_pointerdoUp();
        heli.Right_move_pointerdoUp();
        heli.Left_move_pointerdown();
        Host.Frame();
        Assert.Equal(new Vector2(-1, 0), heli.hMove);
        // Only a collider on the MiniMap layer counts as ground: the roof collision leaves
        // IsOnGround false, the ground collision sets it, and leaving the ground clears it.
        GameObject ground = new GameObject("Ground") { layer = LayerMask.NameToLayer("MiniMap") };
        Collider other = new GameObject("Roof").AddComponent<BoxCollider>();
        heli.IsOnGround = false;
        heli.SendMessage("OnCollisionEnter", new Collision(other));
        Assert.False(heli.IsOnGround);
        heli.SendMessage("OnCollisionEnter", new Collision(ground.AddComponent<BoxCollider>()));
        Assert.True(heli.IsOnGround);
        heli.SendMessage("OnCollisionExit", new Collision(ground.GetComponent<BoxCollider>()));
        Assert.False(heli.IsOnGround);
    }

    [Fact]
    public void J19_TheJoystickSteersOnlyInTheAirAndDriftsBackOnRelease()
    {
        Rigidbody body;
        HelicopterController heli = Heli(out body);
        heli.controlMode = AltaLia.ControlMode.joystick;
        Host.Frame();
        HeliInputJoystick stick = The<HeliInputJoystick>();
        // A drag of (25, 50) has no effect while IsOnGround is still as built. Once it is false,
        // 0.1 s later hMove is (0.01, 0.02), which keeps the drag's 1:2 ratio.
        stick.OnPointerDown(new PointerEventData(null));
        stick.OnDrag(new PointerEventData(null) { position = new Vector2(25, 50) });
        Host.Run(0.1f);
        Assert.Equal(Vector2.zero, heli.hMove);
        heli.IsOnGround = false;
        Host.Run(0.1f);
        Assert.Equal(0.02f, heli.hMove.y, 4);
        Assert.Equal(0.01f, heli.hMove.x, 4);
        // 1 s after release, x is back at 0 while y has reached 0.2.
        stick.OnPointerUp(null);
        Host.Run(1);
        Assert.Equal(0.2f, heli.hMove.y, 4);
        Assert.Equal(0, heli.hMove.x);
    }

    [Fact]
    public void J20_TheJoystickSnapsDragsItsBaseAndReturns()
    {
        DynamicJoystick joy;
        RectTransform stick, bas;
        using (Host.Building())
        {
            joy = new GameObject("Joystick").AddComponent<DynamicJoystick>();
            joy.JoystickBase = new GameObject("Base").AddComponent<Image>();
            joy.Stick = new GameObject("Stick").AddComponent<Image>();
            bas = joy.JoystickBase.GetComponent<RectTransform>();
            stick = joy.Stick.GetComponent<RectTransform>();
            // Base and stick both start at (100, 100), the rest position they return to on
            // release.
            bas.anchoredPosition = stick.anchoredPosition = new Vector2(100, 100);
        }
        Host.Frame();
        // With snapping on, the press moves both base and stick to the finger at (200, 150).
        joy.OnPointerDown(new PointerEventData(null) { position = new Vector2(200, 150) });
        Near(new Vector2(200, 150), bas.anchoredPosition);
        Near(new Vector2(200, 150), stick.anchoredPosition);
        // An offset of (30, 40) from the base has length 50 and leaves the base in place. The next
        // drag is (60, 80) from the base, length 100, and pulls the base along to 50 units behind
        // the finger: (260, 230) − (30, 40) = (230, 190). Both results fit a reach of 50.
        joy.OnDrag(new PointerEventData(null) { position = new Vector2(230, 190) });
        Near(new Vector2(230, 190), stick.anchoredPosition);
        Near(new Vector2(200, 150), bas.anchoredPosition);
        joy.OnDrag(new PointerEventData(null) { position = new Vector2(260, 230) });
        Near(new Vector2(230, 190), bas.anchoredPosition);
        // Release returns both to (100, 100).
        joy.OnPointerUp(null);
        Near(new Vector2(100, 100), bas.anchoredPosition);
        Near(new Vector2(100, 100), stick.anchoredPosition);
        // Without snapping the base stays put and the stick is held to the same reach: a press 100
        // above the base puts the stick 50 above it, at (100, 150).
        joy.SnapsToFinger = false;
        joy.OnPointerDown(new PointerEventData(null) { position = new Vector2(100, 200) });
        Near(new Vector2(100, 150), stick.anchoredPosition);
        Near(new Vector2(100, 100), bas.anchoredPosition);
        joy.OnPointerUp(null);
        // With the horizontal axis only, a drag to (130, 300) keeps just the x offset of 30,
        // giving (130, 100).
        joy.JoystickMoveAxis = ControlMovementDirection.Horizontal;
        joy.OnDrag(new PointerEventData(null) { position = new Vector2(130, 300) });
        Near(new Vector2(130, 100), stick.anchoredPosition);
    }

    [Fact]
    public void J21_MapRadiusArrowAndPointersTurnToTheirTargets()
    {
        InnerMap map = new GameObject("Map").AddComponent<InnerMap>();
        map.InnerMapRect.sizeDelta = new Vector2(200, 100);
        Assert.Equal(50, map.getMapRadius());
        GameObject turned = new GameObject("Turned");
        // The arrow's parent is turned 90 degrees about z, yet the arrow's world z angle is
        // expected to be 30, so rotate sets the world rotation rather than one relative to the
        // parent, which would give 120.
        turned.transform.rotation = Quaternion.Euler(0, 0, 90);
        MapArrow arrow = new GameObject("Arrow", typeof(RectTransform)).AddComponent<MapArrow>();
        arrow.transform.SetParent(turned.transform);
        arrow.rotate(Quaternion.Euler(0, 0, 30));
        Near(new Vector3(0, 0, 30), arrow.transform.eulerAngles);
        Transform target = new GameObject("Target").transform;
        target.position = new Vector3(10, 5, 0);
        TargetLocator locator = new GameObject("Locator").AddComponent<TargetLocator>();
        locator.Pointer = new GameObject("Pointer").transform;
        // The locator's pointer is expected to face (1, 0, 0), which is the target's (10, 5, 0)
        // with its height dropped, while after 3 s of smoothing the look controller faces the full
        // normalized direction.
        locator.setTarget(target, true);
        LookAtTargetController look = new GameObject("Camera").AddComponent<LookAtTargetController>();
        look.Target = target;
        Host.Run(3);
        Near(new Vector3(1, 0, 0), locator.Pointer.forward);
        Near(new Vector3(10, 5, 0).normalized, look.transform.forward);
        locator.setTarget(null, false);
        Assert.False(locator.Pointer.gameObject.activeSelf);
        // With smoothing off, one frame is enough to face a target moved to (0, 0, -3).
        look.smooth = false;
        target.position = new Vector3(0, 0, -3);
        Host.Frame();
        Near(new Vector3(0, 0, -1), look.transform.forward);
    }

    [Fact]
    public void J22_EffectsRunOnTheFrames()
    {
        // The explosion template sits under an inactive holder so it never runs as a scene object,
        // while the wreck's parts receive Fire clones of it.
        GameObject holder = new GameObject("Prefabs");
        holder.SetActive(false);
        GameObject car = new GameObject("Wreck");
        Destroyables wreck = car.AddComponent<Destroyables>();
        wreck.ExplosionEffect = new GameObject("Fire");
        wreck.ExplosionEffect.transform.SetParent(holder.transform);
        wreck.BodyParts = new[] { new GameObject("Door"), new GameObject("Hood") };
        foreach (GameObject part in wreck.BodyParts) part.transform.SetParent(car.transform);
        GameObject alert = new GameObject("Alert");
        using (Host.Building()) alert.AddComponent<UIBlinkingEffect>().AlertObj = alert;
        repeatBackground scroll = new GameObject("Back", typeof(Renderer)).AddComponent<repeatBackground>();
        // Mission number 1 is set before the typing text is built, and the text then typed is the
        // second message, "Go!", not "x".
        CustomGameManager.currentMissionNumber = 1;
        PlayingText typing;
        using (Host.Building())
        {
            typing = new GameObject("Typing").AddComponent<PlayingText>();
            typing.message = new[] { "x", "Go!" };
            typing.myText = Txt();
        }
        playingTextUpdated typed = new GameObject("Typed").AddComponent<playingTextUpdated>();
        typed.message = new[] { "Hi" };
        typed.letterPause = 0.1f;
        typed.myText = Txt();
        // At 0.15 s both typers show one letter ("G", and "H" with its 0.1 s pause); by 0.35 s
        // both lines are complete.
        Host.Run(0.15f);
        Assert.Equal("G", typing.myText.text);
        Assert.Equal("H", typed.myText.text);
        // By 0.15 s each body part is expected to be detached, to have a BoxCollider and a
        // Rigidbody moving upward, and to hold a Fire clone as its first child; after 25 s more
        // all parts are destroyed.
        foreach (GameObject part in wreck.BodyParts)
        {
            Assert.Null(part.transform.parent);
            Assert.NotNull(part.GetComponent<BoxCollider>());
            Assert.True(part.GetComponent<Rigidbody>().velocity.y > 0);
            Assert.Equal("Fire(Clone)", part.transform.GetChild(0).name);
        }
        Host.Run(0.2f);
        Assert.Equal("Go!", typing.myText.text);
        Assert.Equal("Hi", typed.myText.text);
        // The background's texture offset on y is expected to equal half the elapsed time, to
        // three decimals.
        Assert.Equal(Time.time * 0.5f, scroll.rend.material.GetTextureOffset("_MainTex").y, 3);
        Host.Run(25);
        // After the long run the blinking alert is expected at scale 1.2 on every axis.
        Near(Vector3.one * 1.2f, alert.transform.localScale);
        Assert.True(wreck.BodyParts.All(p => p == null));
        // Restarting is expected to log that a scene named 'Main' couldn't be loaded and, one
        // frame later, to leave the current scene as MainMenuBlockot.
        new GameObject("Controller").AddComponent<UIGameController>().RestartGame();
        Host.Frame();
        Assert.Equal("MainMenuBlockot", Scene);
        Assert.Contains(Host.Log, l => l.Contains("'Main' couldn't be loaded"));
    }

    [Fact]
    public void J23_LevelDataAndItsMissionSwitch()
    {
        // The Level is made with new rather than taken from a scene. myLevel is expected to be the
        // level itself, and with nothing set it reports the title shown, a reward of 10 and a time
        // of 120.
        var level = new AldeVia.Level { Actives = new[] { new GameObject("On") }, Deactives = new[] { new GameObject("Off") } };
        level.Actives[0].SetActive(false);
        Assert.Same(level, level.myLevel);
        Assert.Equal("Level Title...", level.getTitle());
        Assert.Equal(10, level.getReward());
        Assert.Equal(120, level.getTime());
        level.setObjective("Steal a bike");
        Assert.Equal("Steal a bike", level.getObjective());
        // While isEnableMission is false, EnableMission leaves both lists as they were; once it is
        // true, it activates the Actives and deactivates the Deactives.
        level.EnableMission();
        Assert.False(level.Actives[0].activeSelf);
        Assert.True(level.Deactives[0].activeSelf);
        level.isEnableMission = true;
        level.EnableMission();
        Assert.True(level.Actives[0].activeSelf);
        Assert.False(level.Deactives[0].activeSelf);
    }
}
