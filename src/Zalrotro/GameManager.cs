/*
 * Declares three reward currencies (cash, gold and coins) and the three outcomes a reward video
 * can end with: completed, skipped or failed.
 */
using UnityEngine;
using AssetPack;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Lanbevel.Core;
using Lanbevel.Core.Editor;

namespace Zalrotro
{
    public enum RewardType { Cash, Gold, Coins }
    public enum RewardVideoResults { Completed, Skipped, Failed }
}
