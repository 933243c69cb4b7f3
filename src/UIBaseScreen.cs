/*
 * Base for menu screens. While enabled it listens to the EventHandlers cash, player, game time and
 * kill events and forwards them to virtual handlers that subclasses override to update their text.
 * It also holds the shared button actions: starting the game, the exit dialogue, rewarded video,
 * sharing, and the sound and music settings saved in PlayerPrefs.
 */
using UnityEngine;
using System;
using Zalrotro;

public class UIBaseScreen : MonoBehaviour
{



    /// <summary>
    /// Subscriptions are paired one to one with OnDisable, so a disabled screen receives no events
    /// and re-enabling does not add a second handler.
    /// </summary>
    void OnEnable()
    {
        EventHandlers.OnCashUpdated += PlayerCashUpdated;
        EventHandlers.OnPlayerChanged += PlayerInfo;
        EventHandlers.OnGameTimeUpdated += PlayerGameTime;
        EventHandlers.OnKillsUpdatedCivilians += CiviliansKills;
        EventHandlers.OnKillsUpdatedGangster += GangsterKills;


        // First-launch defaults: music and sounds both on.
        if (!PlayerPrefs.HasKey("PlayMusics"))
        {
            PlayerPrefs.SetInt("PlayMusics", 1);
        }
        if (!PlayerPrefs.HasKey("PlaySounds"))
        {
            PlayerPrefs.SetInt("PlaySounds", 1);
        }



    }


    void OnDisable()
    {

        EventHandlers.OnCashUpdated -= PlayerCashUpdated;
        EventHandlers.OnPlayerChanged -= PlayerInfo;
        EventHandlers.OnGameTimeUpdated -= PlayerGameTime;
        EventHandlers.OnKillsUpdatedCivilians -= CiviliansKills;
        EventHandlers.OnKillsUpdatedGangster -= GangsterKills;
    }


    //Event Wraper,...
    public virtual void PlayerCashUpdated(int PlayerCash)
    {


    }


    //Event Wraper,...
    public virtual void PlayerInfo(string PlayerName)
    {


    }

    //Event Wraper,...
    public virtual void PlayerGameTime(float GameTime)
    {

    }


    //Event Wraper,...
    public virtual void CiviliansKills(int CivilianKills)
    {

    }

    //Event Wraper,...
    public virtual void GangsterKills(int GangsterKills)
    {

    }
    // Use this for initialization
    public virtual void Start()
    {
        print("This is Parent");
    }



    public void AddCash(int _valueToAdd)
    {


        print("adding cash");
    }



    /// <summary>
    /// Pushes the time since the new level loaded, which right after a load is near zero.
    /// </summary>
    void OnLevelWasLoaded(int levelNo)
    {
        EventHandlers.UpdateGameTime(Time.timeSinceLevelLoad);
        print("Level: " + levelNo + " GameTime: " + Time.timeSinceLevelLoad.ToString("00.00"));
    }


    public void PlayGame()
    {
        // An empty selected-player name means none has been chosen, so the player is sent to the
        // shop instead of loading Gameplay.
        if (EventHandlers.getPlayerSelected().Equals(string.Empty))
        {
            IntegrationManager.Instance.ShowDialogue("Alert!", "Please select player from the shop to continue.", "Shop", "Shop");
        }
        else
        {
            IntegrationManager.Instance.HideBannerForcefully();
            IntegrationManager.Instance.LoadScene("Gameplay");
            print("playing game");
        }
    }



    AndroidDialog dialog;
   public virtual void ExitGame()
    {
        print("Exit Game");
        // The dialogue result arrives in OnDialogClose.
        dialog = AndroidDialog.Create("Exit", "Do you want to exit the game?");
        dialog.ActionComplete += OnDialogClose;

        IntegrationManager.Instance.OnExitScreen();

    }
    /// <summary>
    /// Quits only on YES; in every case it unsubscribes from the dialogue that was last created.
    /// </summary>
    void OnDialogClose(AndroidDialogResult result)
    {
        switch (result)
        {
            case AndroidDialogResult.YES:

                Debug.Log("Yes button pressed");

                Application.Quit();
                break;

            case AndroidDialogResult.NO:
                Debug.Log("No button pressed");
                break;
        }

        if (dialog != null) dialog.ActionComplete -= OnDialogClose;
    }


    /// <summary>
    /// videoCallBack is subscribed only when a rewarded video is available, before the video is
    /// shown, asking for a reward of 25 cash.
    /// </summary>
    public virtual void WatchVideo()
    {
        print("watching video");

        if (IntegrationManager.Instance.hasUnityAds_RewardedVideo())
        {
            IntegrationManager.Instance.OnRewardedVideoCallBack += videoCallBack;
            IntegrationManager.Instance.ShowUnityAds_RewardedVideo(RewardType.Cash, 25);
        }

    }

    public void ShareGame()
    {
        print("sharing game");
        IntegrationManager.Instance.Share();
    }

    public void Purchase(string ProductID)
    {
        print("Purchase: " + ProductID);
    }

    public void ChangeSoundSettings(bool Change)
    {
        print("Sounds: " + Change);

        // Saved as 1 for on and 0 for off; ChangeMusicSettings uses the same encoding for
        // PlayMusics, the flag SoundController reads.
        if (Change)
        {
            PlayerPrefs.SetInt("PlaySounds", 1);
        }
        else
        {

            PlayerPrefs.SetInt("PlaySounds", 0);
        }
    }

    public void ChangeMusicSettings(bool Change)
    {
        print("Musics: " + Change);
        if (Change)
        {
            PlayerPrefs.SetInt("PlayMusics", 1);
        }
        else
        {

            PlayerPrefs.SetInt("PlayMusics", 0);
        }
    }



    /// <summary>
    /// Unsubscribes first so each video triggers it once. Cash is credited only for a Cash reward
    /// type, but the congratulation dialogue and analytics run for any completed video; other
    /// results do nothing.
    /// </summary>
    public virtual void videoCallBack(RewardVideoResults _result, RewardType _type, int _value)
    {
        IntegrationManager.Instance.OnRewardedVideoCallBack -= videoCallBack;


        if (_result.Equals(RewardVideoResults.Completed))
        {
            if (_type.Equals(RewardType.Cash))
            {
                EventHandlers.updateCash(_value);
            }

            string _msg = "You have been rewarded " + _value + " $";
            IntegrationManager.Instance.ShowDialogue("Congrats!", _msg, "Ok", "ok");
            IntegrationManager.Instance.UpdateAnalytics("RewardedVideo");

        }



    }
}
