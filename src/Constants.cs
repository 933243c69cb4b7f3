/*
 * Static helpers that read and write settings and running totals in PlayerPrefs under fixed keys;
 * nothing is cached, so each call goes to storage.
 */
using UnityEngine;

public static class Constants
{

    /// <summary>
    /// Sound counts as on while the stored value is 0, which is also the default for a missing key;
    /// any other value means off. Music follows the same rule.
    /// </summary>
    public static bool isSoundOn()
    {
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            return true;

        }
        return false;
    }

    public static bool isMusicOn()
    {
        if (PlayerPrefs.GetInt("music", 0) == 0)
        {
            return true;

        }
        return false;
    }

    public static void setMusic(int val)
    {
        PlayerPrefs.SetInt("music", val);
    }

    public static void setSound(int val)
    {
        PlayerPrefs.SetInt("sound", val);
    }

    public static int GetTotalCash()
    {
        return PlayerPrefs.GetInt("TotalCash", 0);
    }

    /// <summary>
    /// Adds to the stored total instead of replacing it: with 100 stored, SetTotalCash(50) leaves
    /// 150.
    /// </summary>
    public static void SetTotalCash(int newVal)
    {
        PlayerPrefs.SetInt("TotalCash", GetTotalCash() + newVal);
    }


    /// <summary>
    /// Never stores a negative total: 30 minus 50 stores 0.
    /// </summary>
    public static void ConsumeTotalCash(int consumeCash)
    {
        int tempTotalCash = GetTotalCash() - consumeCash;
        if (tempTotalCash < 0)
        {
            tempTotalCash = 0;
        }
        PlayerPrefs.SetInt("TotalCash", tempTotalCash);
    }


    public static int GetTotalScore()
    {
        return PlayerPrefs.GetInt("TotalScore", 0);
    }

    /// <summary>
    /// Adds to the stored score, like SetTotalCash.
    /// </summary>
    public static void SetTotalScore(int newVal)
    {
        PlayerPrefs.SetInt("TotalScore", GetTotalScore() + newVal);
    }

    public static string GetVehicleControl()
    {
        return PlayerPrefs.GetString("VehicleControl", "buttons");
    }

    public static void SetVehicleControl(string newVal)
    {
        PlayerPrefs.SetString("VehicleControl", newVal);
    }
}
