/*
 * Each instance method forwards to one of the AppStore, AdNetwork, Analytics or ShareSheet
 * services, and scripts reach it through the static Instance that Awake sets. Purchases and
 * rewarded videos report their results later through the two events, so a script subscribes before
 * it buys or shows a video. The analytics and ad calls return nothing and pass fixed event or
 * placement names.
 */
using System;
using UnityEngine;
using Services;

namespace Zalrotro
{
    /// <summary>
    /// The game's one link to the store, the ads, analytics and sharing, kept across scene loads.
    /// Dialogs and scene loads go through the active scene's UIController.
    /// </summary>
    public class IntegrationManager : MonoBehaviour
    {
        /// <summary>
        /// Holds whichever instance woke last; a second IntegrationManager replaces it.
        /// </summary>
        public static IntegrationManager Instance;

        public event Action<bool, string> OnItemPurchased;
        public event Action<RewardVideoResults, RewardType, int> OnRewardedVideoCallBack;

        void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        public void ShowDialogue(string title, string message, string button, string action)
        {
            // Looked up on each call, since every scene builds its own UIController.
            FindObjectOfType<UIController>().setAlert(title, message, button, action);
        }

        public void LoadScene(string sceneName)
        {
            FindObjectOfType<UIController>().OpenScene(sceneName);
        }

        public bool isConnectedInapp()
        {
            return AppStore.IsConnected;
        }

        public string getLocalizePrice(string productId)
        {
            return AppStore.GetPrice(productId);
        }

        public void Purchase_Consumable(string productId)
        {
            AppStore.Purchase(productId, Purchased);
        }

        public void Purchase_NonConsumable(string productId)
        {
            // Consumable and non-consumable purchases take the same path, and both report through
            // Purchased.
            AppStore.Purchase(productId, Purchased);
        }

        void Purchased(bool isPurchased, string productId)
        {
            // With no subscriber, the purchase result is dropped.
            if (OnItemPurchased != null)
            {
                OnItemPurchased(isPurchased, productId);
            }
        }

        public bool hasUnityAds_RewardedVideo()
        {
            return AdNetwork.HasRewardedVideo();
        }

        public void ShowUnityAds_RewardedVideo(RewardType type, int value)
        {
            AdNetwork.ShowRewardedVideo(watched =>
            {
                if (OnRewardedVideoCallBack != null)
                {
                    // The type and value given to the call are handed back unchanged, with watched
                    // mapped to Completed or Skipped.
                    OnRewardedVideoCallBack(watched ? RewardVideoResults.Completed : RewardVideoResults.Skipped, type, value);
                }
            });
        }

        public void ShowAdmobInterstitials() { AdNetwork.Show("interstitial"); }
        public void ShowUnity_SkipableVideo() { AdNetwork.Show("skippable video"); }
        public void HideBannerForcefully() { AdNetwork.Show("banner hidden"); }

        public void UpdateAnalytics(string eventName) { Analytics.Event(eventName); }
        public void OnGameFailed() { Analytics.Event("GameFailed"); }
        public void OnGameCompleted() { Analytics.Event("GameCompleted"); }
        public void OnGamePause() { Analytics.Event("GamePause"); }
        public void OnLoadingScreen() { Analytics.Event("LoadingScreen"); }
        public void OnExitScreen() { Analytics.Event("ExitScreen"); }
        public void OnSettingScreen() { Analytics.Event("SettingScreen"); }

        public void Share()
        {
            ShareSheet.Share(Application.identifier);
        }
    }
}
