/*
 * Runs the main menu as a state machine: button handlers set currentState, and Update shows the
 * matching screen or popup every frame and hides the others. It also shows the stored cash, loads
 * the gameplay scene, and routes purchases and a rewarded video through IntegrationManager. A
 * callback is subscribed just before each request and removed when the result arrives, and results
 * are stored in PlayerPrefs.
 */
using UnityEngine;
using Zalrotro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Each state has its own screen or popup, which Update turns on while the state is current.
    /// </summary>
    public enum MainState { main, setting, selection, exit, rate, moreGame }

    public GameObject MainMenuScreen;
    public GameObject SettingScreen;
    public GameObject ExitScreen;
    public GameObject LoadingBar;
    public GameObject PlayerSelectionScreen;
    public GameObject rateUsPopUp;
    public GameObject moreGamePopUp;
    /// <summary>
    /// Set in Start by the first UIManager; later instances leave it pointing at the first.
    /// </summary>
    public static UIManager Instance;

    public MainState currentState;
    public Text totalCash;
    
    void Start()
    {
        Zalrotro.IntegrationManager.Instance.HideBannerForcefully();
        // When no MissionSet is stored, the mission number is reset to 0 and the flag is stored as
        // 1, so later starts skip this.
        if (PlayerPrefs.GetInt("MissionSet") == 0)
        {
            PlayerPrefs.SetInt("MissionSet", 1);
            CustomGameManager.currentMissionNumber = 0;
        }

        if (Instance == null)
        {
            UIManager.Instance = this;
        }
        // Event Logging
        Zalrotro.IntegrationManager.Instance.UpdateAnalytics("MainMenu");
        Zalrotro.IntegrationManager.Instance.HideBannerForcefully();
    }
    public void SelectButton()
    {
        // Shows the loading bar and notifies IntegrationManager before loading the Gameplay scene.
        LoadingBar.SetActive(true);
        Zalrotro.IntegrationManager.Instance.OnLoadingScreen();
        SceneManager.LoadScene("Gameplay");
    }
    void Update()
    {
        // Rewritten every frame from PlayerPrefs, so cash added elsewhere, such as by the rewarded
        // video callback, shows on the next frame.
        totalCash.text = "$" + PlayerPrefs.GetInt("TotalCash").ToString();
        // Each case re-applies its screens every frame. MainMenuScreen is hidden only while the
        // target screen is still inactive, on the first frame of the state; after that it stays as
        // it was.
        switch (currentState)
        {
            case MainState.main:
                {
                    if (!MainMenuScreen.activeSelf)
                    {
                        MainMenuScreen.SetActive(true);
                    }
                    SettingScreen.SetActive(false);
                    ExitScreen.SetActive(false);
                    moreGamePopUp.SetActive(false);
                    rateUsPopUp.SetActive(false);
                    PlayerSelectionScreen.SetActive(false);
                }
                break;

            case MainState.setting:
                {
                    if (!SettingScreen.activeSelf)
                    {
                        MainMenuScreen.SetActive(false);
                    }
                    ExitScreen.SetActive(false);
                    moreGamePopUp.SetActive(false);
                    rateUsPopUp.SetActive(false);
                    PlayerSelectionScreen.SetActive(false);
                    SettingScreen.SetActive(true);
                }
                break;

            case MainState.selection:
                {
                    if (!PlayerSelectionScreen.activeSelf)
                    {
                        MainMenuScreen.SetActive(false);
                    }
                    SettingScreen.SetActive(false);
                    ExitScreen.SetActive(false);
                    moreGamePopUp.SetActive(false);
                    rateUsPopUp.SetActive(false);
                    PlayerSelectionScreen.SetActive(true);

                }
                break;
            case MainState.exit:
                {
                    if (!ExitScreen.activeSelf)
                    {
                        MainMenuScreen.SetActive(false);
                    }
                    SettingScreen.SetActive(false);
                    rateUsPopUp.SetActive(false);
                    moreGamePopUp.SetActive(false);
                    ExitScreen.SetActive(true);
                    PlayerSelectionScreen.SetActive(false);
                }
                break;
            case MainState.rate:
                {
                    if (!rateUsPopUp.activeSelf)
                    {
                        MainMenuScreen.SetActive(false);
                    }
                    SettingScreen.SetActive(false);
                    ExitScreen.SetActive(false);
                    PlayerSelectionScreen.SetActive(false);
                    moreGamePopUp.SetActive(false);
                    rateUsPopUp.SetActive(true);
                }
                break;
            case MainState.moreGame:
                {
                    if (!moreGamePopUp.activeSelf)
                    {
                        MainMenuScreen.SetActive(false);
                    }
                    SettingScreen.SetActive(false);
                    ExitScreen.SetActive(false);
                    PlayerSelectionScreen.SetActive(false);
                    rateUsPopUp.SetActive(false);
                    moreGamePopUp.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// Back steps from setting, selection or exit to main, and from main opens the exit prompt. In
    /// rate and moreGame it changes nothing; those popups close through their own buttons.
    /// </summary>
    public void backBtnClick()
    {
        if (currentState == MainState.main)
        {
            currentState = MainState.exit;
            Zalrotro.IntegrationManager.Instance.OnExitScreen();
        }
        else if (currentState == MainState.setting)
        {
            currentState = MainState.main;
        }
        else if (currentState == MainState.selection)
        {
            currentState = MainState.main;
        }
        else if (currentState == MainState.exit)
        {
            currentState = MainState.main;
        }


    }
    /// <summary>
    /// Any name other than the four listed leaves the state unchanged.
    /// </summary>
    public void openMenu(string name)
    {
        if (name == "Setting")
        {
            currentState = MainState.setting;
            Zalrotro.IntegrationManager.Instance.OnSettingScreen();
            print("SettingsButtonPressed");
        }
        else if (name == "PlayerSelection")
        {
            currentState = MainState.selection;
        }
       
        else if (name == "rate")
        {
            currentState = MainState.rate;
        }
        else if (name == "moreGames")
        {
            currentState = MainState.moreGame;
        }
    }

    #region all buttons click interface
    /// <summary>
    /// remove_Ads, unlockAll and PurchasePlayer do the same thing: attach OnPurchasingItem, then
    /// request a non-consumable purchase of id, so the result reaches the handler.
    /// </summary>
    public void remove_Ads(string id)
    {
        if (Zalrotro.IntegrationManager.Instance)
        {
            Zalrotro.IntegrationManager.Instance.OnItemPurchased += OnPurchasingItem;
            Zalrotro.IntegrationManager.Instance.Purchase_NonConsumable(id);
        }
        else
        {
            Debug.LogError("IntegrationManagerInstance is Null you should come from Initilizing Scen");
        }
    }
    public void unlockAll(string id)
    {
        if (Zalrotro.IntegrationManager.Instance)
        {
            Zalrotro.IntegrationManager.Instance.OnItemPurchased += OnPurchasingItem;
            Zalrotro.IntegrationManager.Instance.Purchase_NonConsumable(id);
        }
        else
        {
            Debug.LogError("IntegrationManagerInstance is Null you should come from Initilizing Scen");
        }
    }

    public void PurchasePlayer(string id)
    {
        if (Zalrotro.IntegrationManager.Instance)
        {
            Zalrotro.IntegrationManager.Instance.OnItemPurchased += OnPurchasingItem;
            Zalrotro.IntegrationManager.Instance.Purchase_NonConsumable(id);
        }
        else
        {
            Debug.LogError("IntegrationManagerInstance is Null you should come from Initilizing Scen");
        }
    }
    /// <summary>
    /// Detaches itself before acting on the result, so one subscription handles one result.
    /// </summary>
    private void OnPurchasingItem(bool isSuccess, string productID)
    {
        Zalrotro.IntegrationManager.Instance.OnItemPurchased -= OnPurchasingItem;
        if (Zalrotro.IntegrationManager.Instance)
        {
            Zalrotro.IntegrationManager.Instance.OnItemPurchased -= OnPurchasingItem;
        }
        // A failed purchase changes nothing, and unknown IDs are ignored. unlock_all grants what
        // remove_ads, unlock_player1 and unlock_player2 grant together, and it alone shows a
        // confirmation dialogue.
        if (isSuccess)
        {
            if (productID == "remove_ads")
            {
                PlayerPrefs.SetString("RemoveAds", "true");
            }
            else if (productID == "unlock_all")
            {
                PlayerPrefs.SetString("RemoveAds", "true");
                PlayerPrefs.SetInt("UnlockPlayer1", 1);
                PlayerPrefs.SetInt("UnlockPlayer2", 1);
                Zalrotro.IntegrationManager.Instance.ShowDialogue("Purchases", "you have purchased item successfull", "OK", "ok");
            }
            else if (productID == "unlock_player1")
            {
                PlayerPrefs.SetInt("UnlockPlayer1", 1);
            }
            else if (productID == "unlock_player2")
            {
                PlayerPrefs.SetInt("UnlockPlayer2", 1);
            }
        }
    }

    // exit button functions
    public void exitYesBtnClick()
    {
        Application.Quit();
    }
    public void exitNoBtnClick()
    {
        currentState = MainState.main;
    }

    // rate Button functions
    public void rateBtnClick()
    {
        currentState = MainState.main;
        // Returns to main, then opens the store page built from this app's identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }
    public void rateNoBtnClick()
    {
        currentState = MainState.main;
    }
    // Rate Button function ends here


    // more game buttons click interface
    public void MoreGamesYesBtnClick()
    {
        // Opens the developer page built from Application.companyName, then returns to main.
        Application.OpenURL("https://play.google.com/store/apps/developer?id="+Application.companyName);
        currentState = MainState.main;
    }

    public void MoreGamesNoBtnClick()
    {
        currentState = MainState.main;
    }
    // more game buttons click interface end here

    #endregion



    #region PlayerPerformance
    public void WatchVideoToContinue()
    {
        // Requests a rewarded video worth 250 cash; the callback is attached first and detaches
        // itself on any result.
        Zalrotro.IntegrationManager.Instance.OnRewardedVideoCallBack += onRewardedVideoCallback;
        Zalrotro.IntegrationManager.Instance.ShowUnityAds_RewardedVideo(Zalrotro.RewardType.Cash, 250);
    }
    void onRewardedVideoCallback(RewardVideoResults _result, RewardType _rewardType, int _valueOfReward)
    {
        // Any result ends the subscription, including skipped or failed videos. Only a Completed
        // video with a Cash reward adds money.
        Zalrotro.IntegrationManager.Instance.OnRewardedVideoCallBack -= onRewardedVideoCallback;
        if (_result == RewardVideoResults.Completed)
        {
            if (_rewardType == RewardType.Cash)
            {
                // Adds the reward to TotalCash and saves at once: 1000 stored plus 250 gives 1250,
                // and Update shows the new total on the next frame.
                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + _valueOfReward);
                PlayerPrefs.Save();
            }
        }
    }
    #endregion
}
