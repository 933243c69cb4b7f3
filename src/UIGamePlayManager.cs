/*
 * Drives the gameplay HUD: cash, elapsed time, car and bike ride countdowns, kill counters, the
 * police threat indicator, the caller panel and the shoot button, plus the groups of
 * mission-specific objects. Callers push values in, and each method only formats text or toggles
 * objects without keeping state of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIGamePlayManager : MonoBehaviour
{

    public UIPlayerDie playerDeadUI;

    [Space(10)]
    [Header("HUD Elements")]
    public Text CashTxt;
    public Text TimerTxt;
    public Text _carRideTimeTxt;
    public Text _bikeRideTimeTxt;
    public Text GangsterKillCountTxt;
    public Text CiviliansKillCountTxt;

    public UICallMission MissionReceived;
    public UIFailedMission MissionFailed;
    public UICompletedMission MissionCompleted;

    public GameObject[] OnBoxDelivery;
    public GameObject[] OnCarRidingMissionUI;
    public GameObject[] OnBikeRidingMissionUI;
    public GameObject[] OnGangsterKillsMissionUI;
    public GameObject[] OnCiviliansKillsMissionUI;

    public GameObject ShootBtn;

    public GameObject CallerPanel;
    public PoliceFine PoliceThreat;


    void Start()
    {

    }


    public void UpdateCollectedCash(int value)
    {
        CashTxt.text = "$ " + value.ToString();
    }

    public void SetCallerStatus(bool active)
    {
        CallerPanel.SetActive(active);
    }

    public void SetShootBtnStatus(bool _enable)
    {
        ShootBtn.SetActive(_enable);
    }

    public void Shooting(bool _shoot)
    {

    }

    /// <summary>
    /// Hides the civilian, gangster, bike and car mission objects; OnBoxDelivery objects are left
    /// as they are.
    /// </summary>
    public void ResetMissionUI()
    {

        foreach (GameObject ui in OnCiviliansKillsMissionUI)
        {
            ui.SetActive(false);
        }
        foreach (GameObject ui in OnGangsterKillsMissionUI)
        {
            ui.SetActive(false);
        }
        foreach (GameObject ui in OnBikeRidingMissionUI)
        {
            ui.SetActive(false);
        }
        foreach (GameObject ui in OnCarRidingMissionUI)
        {
            ui.SetActive(false);
        }


    }

    public void UpdateMissionMainUI(MissionPoint mp)
    {


    }

    public void UpdateCivilianKillsCount(int kills)
    {
        CiviliansKillCountTxt.text = kills.ToString();
    }

    public void UpdateTargetKillsCount(int killTarget, int totalTarget)
    {
        print("Killed: " + killTarget.ToString());

        // Shown as kills over target, e.g. 3 of 10 gives "3/10".
        GangsterKillCountTxt.text = killTarget.ToString() + "/" + totalTarget.ToString();
    }

    public void UpdatePoliceThreatStatus(int currentThreat, int totalThreat)
    {
        // The indicator is visible only while currentThreat is above zero, yet setThreatLevel is
        // called either way so the level is current when it reappears.
        if (currentThreat > 0)
        {
            PoliceThreat.gameObject.SetActive(true);
        }
        else
        {
            PoliceThreat.gameObject.SetActive(false);
        }

        PoliceThreat.setThreatLevel(currentThreat);
    }

    public void SetTimer(float t)
    {

        // 3725 seconds formats as "01h 02m 05s"; only the hours component of the TimeSpan is
        // shown.
        TimeSpan _t = TimeSpan.FromSeconds(t);

        string _timeTaken = string.Format("{0:D2}h {1:D2}m {2:D2}s",
                    _t.Hours,
                    _t.Minutes,
                    _t.Seconds);
        TimerTxt.text = _timeTaken;


    }

    public void SetBikeTimer(float totalTime, float rideTime, bool enable)
    {

        // Shows the time left, total minus ridden: 120 and 45 give 75 seconds, shown as "00h 01m
        // 15s".
        TimeSpan _t = TimeSpan.FromSeconds(totalTime - rideTime);


        string _timeTaken = string.Format("{0:D2}h {1:D2}m {2:D2}s",
                    _t.Hours,
                    _t.Minutes,
                    _t.Seconds);
        _bikeRideTimeTxt.text = _timeTaken;

        // Fades the label to full or half opacity over one second, with the fade ignoring
        // Time.timeScale.
        if (enable)
        {
            _bikeRideTimeTxt.CrossFadeAlpha(1f, 1, true);
        }
        else
        {
            _bikeRideTimeTxt.CrossFadeAlpha(0.5f, 1, true);
        }


    }

    public void SetCarTimer(float totalTime, float rideTime, bool enable)
    {

        // Same countdown and fade as SetBikeTimer, applied to the car label.
        TimeSpan _t = TimeSpan.FromSeconds(totalTime - rideTime);


        string _timeTaken = string.Format("{0:D2}h {1:D2}m {2:D2}s",
                    _t.Hours,
                    _t.Minutes,
                    _t.Seconds);
        _carRideTimeTxt.text = _timeTaken;

        if (enable)
        {
            _carRideTimeTxt.CrossFadeAlpha(1f, 1, true);
        }
        else
        {
            _carRideTimeTxt.CrossFadeAlpha(0.5f, 1, true);
        }


    }


}
