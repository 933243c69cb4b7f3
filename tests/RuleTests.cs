/*
 * Checks the rules the scene tests rest on, one fact each: cash, score and time arithmetic in
 * PlayerPrefs, the on/off switches, mission choice and completion, shop packs, the helicopter's
 * engine limits and a joystick's clamping. Each test starts from the fresh state GameTest builds,
 * so values such as the 600 opening cash come from boot alone.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and edges that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void CashIsSeededAt600AndFlooredAtZeroWhileConstantsAddWithNoFloor()
    {
        Assert.Equal(600, EventHandlers.getTotalCash());
        // updateCash floors at zero: 600 - 1000 would be -400 but stores 0.
        EventHandlers.updateCash(-1000);
        Assert.Equal(0, Cash);
        // SetTotalCash adds with no floor: 0 + 50 - 80 = -30.
        Constants.SetTotalCash(50);
        Constants.SetTotalCash(-80);
        Assert.Equal(-30, Constants.GetTotalCash());
        PlayerPrefs.SetInt("TotalCash", 100);
        // ConsumeTotalCash of 150 from 100 lands at 0, not -50.
        Constants.ConsumeTotalCash(150);
        Assert.Equal(0, Cash);
        // Score adds too: 5 + 7 = 12; game time likewise, 2 + 3 = 5.
        Constants.SetTotalScore(5);
        Constants.SetTotalScore(7);
        Assert.Equal(12, Constants.GetTotalScore());
        Assert.Equal("buttons", Constants.GetVehicleControl());
        Assert.Equal(0, EventHandlers.getGameTime());
        EventHandlers.UpdateGameTime(2);
        EventHandlers.UpdateGameTime(3);
        Assert.Equal(5, EventHandlers.getGameTime());
    }

    [Fact]
    public void SwitchesAreOnAtZeroOrWhenNeverSet()
    {
        Assert.True(Constants.isSoundOn() && Constants.isMusicOn());
        // Any nonzero value turns a switch off; both 1 and 2 do.
        Constants.setSound(1);
        Constants.setMusic(2);
        Assert.False(Constants.isSoundOn() || Constants.isMusicOn());
        Constants.setSound(0);
        Assert.True(Constants.isSoundOn());
    }

    [Fact]
    public void AMissionNumberPastEightIsReplacedByAStoredRandomOne()
    {
        // 12 is past the last mission index 8, so loading Gameplay must store an index in 0 to 8
        // and show that mission's object.
        PlayerPrefs.SetInt("CurrentMission", 12);
        Load("Gameplay");
        int stored = PlayerPrefs.GetInt("CurrentMission");
        Assert.InRange(stored, 0, 8);
        Assert.Equal(stored, CustomGameManager.currentMissionNumber);
        Assert.True(Shown("Mission" + stored));
    }

    [Fact]
    public void EachMissionCompletesAtExactlyItsOwnKillTargetAndPaysOnce()
    {
        // Kill targets by mission index 0 to 8; mission 0 needs 4.
        int[] targets = { 4, 5, 6, 5, 3, 6, 5, 5, 5 };
        for (int m = 0; m < 9; m++)
        {
            PlayerPrefs.SetInt("CurrentMission", m);
            Load("Gameplay");
            CustomGameManager game = The<CustomGameManager>();
            int cash = Cash;
            for (int k = 1; k < targets[m]; k++) game.GangsterKilled();
            // 3.1 seconds covers the wait before Congratulations, which J06 pins at about 3
            // seconds.
            Host.Run(3.1f);
            Assert.False(Shown("Congratulations"));
            game.GangsterKilled();
            Host.Run(3.1f);
            Assert.True(Shown("Congratulations"));
            Assert.Equal(cash + game.MissionCash[m], Cash);
            // A kill past the target must not pay the mission cash a second time.
            game.GangsterKilled();
            Host.Run(3.1f);
            Assert.Equal(cash + game.MissionCash[m], Cash);
        }
    }

    [Fact]
    public void OnlyThePlayerOpensTheMissionPanel()
    {
        Load("Gameplay");
        // A gangster touching the point must leave the panel hidden.
        Do("touch MissionPoint Gangster1");
        Assert.False(Shown("MissionPanel"));
    }

    [Fact]
    public void TheMenuResetsTheMissionIndexOnlyOnItsFirstStart()
    {
        // Boot already stored MissionSet as 1, so the menu treats this load as a later start and
        // keeps index 5.
        Assert.Equal(1, PlayerPrefs.GetInt("MissionSet"));
        CustomGameManager.currentMissionNumber = 5;
        Load("MainMenuBlockot");
        Assert.Equal(5, CustomGameManager.currentMissionNumber);
    }

    [Fact]
    public void EachCashPackPaysItsOwnAmount()
    {
        Load("MainMenu");
        Services.AppStore.pays = true;
        // Pack 2 adds 5000 to the 600 opening cash; pack 3 then adds 10000.
        Do("click Shop", "click BuyPack2");
        Assert.Equal(5600, Cash);
        Do("click BuyPack3");
        Assert.Equal(15600, Cash);
    }

    [Fact]
    public void EngineForceStaysWithin0And100AndLiftEndsAtTheEffectiveHeight()
    {
        Rigidbody body;
        AltaLia.HelicopterController heli = ComponentJobTests.Heli(out body);
        heli.speedup_pointerdown();
        // Holding speed-up for 2.2 seconds must saturate the force at 100, with the sound pitch at
        // 1.2.
        Host.Run(2.2f);
        heli.speedup_pointerup();
        Assert.Equal(100, heli.EngineForce);
        Assert.Equal(1.2f, heli.HelicopterSound.pitch);
        // At exactly EffectiveHeight, one frame must leave no vertical velocity.
        body.transform.position = new Vector3(0, heli.EffectiveHeight, 0);
        body.velocity = Vector3.zero;
        Host.Frame();
        Assert.Equal(0, body.velocity.y);
        heli.speeddown_pointerdown();
        // 4.2 seconds of speed-down brings the force from 100 down to its floor of 0.
        Host.Run(4.2f);
        Assert.Equal(0, heli.EngineForce);
    }

    [Fact]
    public void AJoystickWhoseBaseMayNotMoveClampsItsStickToTheRange()
    {
        DynamicJoystick joy;
        using (Host.Building())
        {
            joy = new GameObject("Joystick").AddComponent<DynamicJoystick>();
            joy.JoystickBase = new GameObject("Base").AddComponent<Image>();
            joy.Stick = new GameObject("Stick").AddComponent<Image>();
            joy.MoveBase = false;
            joy.JoystickMoveAxis = ControlMovementDirection.Vertical;
        }
        // With MoveBase false and a vertical axis, a drag to (40, 120) must keep x at 0, clamp y
        // to 50 and leave the base at the origin.
        Host.Frame();
        joy.OnPointerDown(new PointerEventData(null));
        joy.OnDrag(new PointerEventData(null) { position = new Vector2(40, 120) });
        Near(new Vector2(0, 50), joy.Stick.GetComponent<RectTransform>().anchoredPosition);
        Near(Vector2.zero, joy.JoystickBase.GetComponent<RectTransform>().anchoredPosition);
    }
}
