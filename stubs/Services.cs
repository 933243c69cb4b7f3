// Stand-ins for the app store, the ad network, analytics and the share sheet that
// IntegrationManager talks to (outside services, not available here). The store answers every
// purchase unpaid (only a test's own call may make it pay) and knows no prices; the ad network
// has a rewarded video ready and reports it watched to the end; the rest is logged.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Tests")]

namespace Services
{
    public static class AppStore
    {
        internal static bool pays;
        public static bool IsConnected { get { return true; } }
        public static string GetPrice(string productId) { return string.Empty; }
        public static void Purchase(string productId, Action<bool, string> answer)
        {
            Debug.Log("Store: purchase " + productId + (pays ? ", paid" : ", unpaid"));
            answer(pays, productId);
        }
    }

    public static class AdNetwork
    {
        public static bool HasRewardedVideo() { return true; }
        public static void ShowRewardedVideo(Action<bool> watched)
        {
            Debug.Log("Ads: rewarded video watched");
            watched(true);
        }
        public static void Show(string kind) { Debug.Log("Ads: " + kind); }
    }

    public static class Analytics
    {
        public static void Event(string name) { Debug.Log("Analytics: " + name); }
    }

    public static class ShareSheet
    {
        public static void Share(string text) { Debug.Log("Share: " + text); }
    }
}
