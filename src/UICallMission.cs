/*
 * Mission offer popup. Enabling shows the message box, hides the mission body and binds Decline.
 * Each Set...Attributes method fills the objective, the reward and a formatted time, rebinds
 * Accept and stores the mission time. Accepting or declining hides the popup; on one of three
 * equally likely random values it also shows an interstitial or a skippable video through
 * IntegrationManager.
 */
using System;
using Zalrotro;
using UnityEngine;
using UnityEngine.UI;

public class UICallMission : MonoBehaviour
{
    public GameObject MessageBox;
    public GameObject MissionBody;
    public Text ObjectiveTxt;
    public Text RewardTxt;
    public Text TimeTxt;
    public Button AcceptBtn;
    public Button DeclineBtn;
    float missionTime;
    float rideTime;
    int missionTarget;

    void OnEnable()
    {
        MessageBox.SetActive(true);
        MissionBody.SetActive(false);
        DeclineBtn.onClick.RemoveAllListeners();
        DeclineBtn.onClick.AddListener(() => {
            OnDeclineMission();
        });
    }


    public void SetMissionScreenStatus(bool show)
    {
        gameObject.SetActive(show);
    }

    public void SetGangsterMissionAttributes(string objective, int reward, float time, int totalTarget)
    {

        // Example: 3725 seconds splits into 1h 2m 5s and shows as "01h 02m 05s". Hours drops whole
        // days, so 90000 seconds shows as "01h 00m 00s".
        TimeSpan t = TimeSpan.FromSeconds(time);
        string answer = string.Format("{0:D2}h {1:D2}m {2:D2}s",
                t.Hours,
                t.Minutes,
                t.Seconds);
        TimeTxt.text = answer;


        ObjectiveTxt.text = objective;
        RewardTxt.text = reward + " $";

        // Clearing first leaves only one Accept handler even when attributes are set several
        // times.
        AcceptBtn.onClick.RemoveAllListeners();
        AcceptBtn.onClick.AddListener(() => {
            OnAcceptMission();
        });
        missionTime = time;

        missionTarget = totalTarget;
    }

    public void SetRidingVehicleMissionAttributes(string objective, int reward, float totalRidingTime, string ridingType)
    {
        missionTime = totalRidingTime;
        TimeSpan t = TimeSpan.FromSeconds(missionTime);
        // Same TimeSpan split as the gangster mission, but separated by colons with one at the
        // end, e.g. "01: 02: 05:".
        string answer = string.Format("{0:D2}: {1:D2}: {2:D2}:",
                t.Hours,
                t.Minutes,
                t.Seconds);
        TimeTxt.text = answer;
        
        ObjectiveTxt.text = ridingType + ": "+objective;
        RewardTxt.text = reward + " $";


        AcceptBtn.onClick.RemoveAllListeners();
        AcceptBtn.onClick.AddListener(() => {
            OnAcceptMission();
        });

    }

    public void SetUltimateKillingMissionAttributes(string objective, int reward, float time)
    {
        

        TimeSpan t = TimeSpan.FromSeconds(time);
        string answer = string.Format("{0:D2}: {1:D2}: {2:D2}",
                t.Hours,
                t.Minutes,
                t.Seconds);
        TimeTxt.text = answer;


        ObjectiveTxt.text = objective;
        RewardTxt.text = reward + " $";

        AcceptBtn.onClick.RemoveAllListeners();
        AcceptBtn.onClick.AddListener(() => {
            OnAcceptMission();
        });
        missionTime = time;
    }


    private void OnAcceptMission()
    {
        gameObject.SetActive(false);
        // Range(0, 3) returns 0, 1 or 2, so the value exceeds 1 only for 2, about one time in
        // three.
        int ranValue = UnityEngine.Random.Range(0, 3);
        if (ranValue > 1)
        {
            IntegrationManager.Instance.ShowAdmobInterstitials();
        }
    }


    private void OnDeclineMission()
    {
        gameObject.SetActive(false);
        int ranValue = UnityEngine.Random.Range(0, 3);
        if (ranValue > 1)
        {
            IntegrationManager.Instance.ShowUnity_SkipableVideo();
        }
    }

}
