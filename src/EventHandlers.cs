/*
 * Stores player cash, selected player, play time, and civilian and gangster kill counts in
 * PlayerPrefs through static methods. After each update it raises a static event carrying the
 * newly stored value. Each numeric getter creates its key with a default when it is missing (600
 * cash, zero otherwise), and each update reads through that getter and adds the given amount. The
 * selected-player getter sets no default.
 */
using UnityEngine;

public class EventHandlers : MonoBehaviour
{

    public delegate void PlayerTotalCash(int totalCash);

    public delegate void PlayerSelected(string playerName);

    public delegate void PlayerGameTime(float gameTime);

    public delegate void PlayerKillsCivilians(int CivKills);
    public delegate void PlayerKillsCGangster(int GangsterKills);

    public static event PlayerTotalCash OnCashUpdated;
    public static event PlayerSelected OnPlayerChanged;
    public static event PlayerGameTime OnGameTimeUpdated;
    public static event PlayerKillsCivilians OnKillsUpdatedCivilians;
    public static event PlayerKillsCGangster OnKillsUpdatedGangster;



    // Use this for initialization
    void Start()
    {

    }

    public static void updateCash(int Value)
    {

        // Example: with no key yet, updateCash(-700) reads the default 600 and stores -100; the
        // check below then lowers it to 0, so subscribers receive 0.
        PlayerPrefs.SetInt("TotalCash", getTotalCash() + Value);

        if (PlayerPrefs.GetInt("TotalCash") < 0)
        {
            PlayerPrefs.SetInt("TotalCash", 0);
        }
        // The null check skips raising the event when nobody has subscribed.
        if (OnCashUpdated != null)
        {
            OnCashUpdated(getTotalCash());
        }


    }



    public static int getTotalCash()
    {

        if (!PlayerPrefs.HasKey("TotalCash"))
        {

            PlayerPrefs.SetInt("TotalCash", 600);

            return (PlayerPrefs.GetInt("TotalCash"));

        }

        return (PlayerPrefs.GetInt("TotalCash"));
    }


    public static void updatePlayer(string playerName)
    {
        // The name is stored as given; subscribers get the value read back from PlayerPrefs.
        PlayerPrefs.SetString("SelectedPlayer", playerName);
        if (OnPlayerChanged != null)
        {

            OnPlayerChanged(getPlayerSelected());
        }

    }

    public static string getPlayerSelected()
    {

        // An unset key returns PlayerPrefs' default, an empty string.
        return (PlayerPrefs.GetString("SelectedPlayer"));

    }

    public static void UpdateGameTime(float time)
    {

        // The argument is added to the stored total rather than replacing it; for example, 2.5
        // added to 10 stores 12.5.
        PlayerPrefs.SetFloat("GameTime", getGameTime() + time);

        if (OnGameTimeUpdated != null)
        {
            OnGameTimeUpdated(getGameTime());
        }

    }


    public static float getGameTime()
    {

        if (!PlayerPrefs.HasKey("GameTime"))
        {

            PlayerPrefs.SetFloat("GameTime", 0);

            return 0f;

        }

        return PlayerPrefs.GetFloat("GameTime");



    }

    public static void UpdateCivilianKills(int kill)
    {
        // Unlike cash, kill counts are not clamped at zero.
        PlayerPrefs.SetInt("Kills_Civilians", getCiviliansKills() + kill);

        if (OnKillsUpdatedCivilians != null)
            OnKillsUpdatedCivilians(getCiviliansKills());
    }

    public static int getCiviliansKills()
    {

        if (!PlayerPrefs.HasKey("Kills_Civilians"))
        {

            PlayerPrefs.SetInt("Kills_Civilians", 0);

            return 0;

        }

        return PlayerPrefs.GetInt("Kills_Civilians");
    }

    public static void UpdateGangsterKills(int kill)
    {
        PlayerPrefs.SetInt("Kills_Gangster", getGangsterKills() + kill);

        if (OnKillsUpdatedGangster != null)
            OnKillsUpdatedGangster(getGangsterKills());
    }

    public static int getGangsterKills()
    {

        if (!PlayerPrefs.HasKey("Kills_Gangster"))
        {

            PlayerPrefs.SetInt("Kills_Gangster", 0);

            return 0;

        }

        return PlayerPrefs.GetInt("Kills_Gangster");
    }
}
