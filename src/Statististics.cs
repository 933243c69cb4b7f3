/*
 * Statistics screen that shows the selected player's name, cash, civilian and gangster kill counts
 * and play time. It inherits the EventHandlers subscriptions of UIBaseScreen and only overrides
 * the handlers to write text.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Statististics :UIBaseScreen
{
    [HideInInspector]
    public bool isStatMenu;
   
     
    public Text SelectedPlayerNameTxt;
    public Text PlayerCashTxt;
    public Text TotalKills_CiviliansTxt;
    public Text TotalKills_GangstersTxt;
    public Text GameplayTimerTxt;

    [HideInInspector]
    public bool isReady = true;
    [HideInInspector]
    public string TextInfo = string.Empty;

    public void SwitchToggleStats()
    {
        isStatMenu = !isStatMenu;

    }



    /// <summary>
    /// Calls each EventHandlers update with zero or the current player so the subscribed handlers
    /// get values to show. CancelInvoke then drops any other pending Invoke on this component.
    /// </summary>
    void UpdateAllData()
    {

        EventHandlers.UpdateCivilianKills(0);
        EventHandlers.updateCash(0);
        EventHandlers.UpdateGameTime(0f);
        EventHandlers.UpdateGangsterKills(0);
        EventHandlers.updatePlayer(EventHandlers.getPlayerSelected());
        CancelInvoke();

    }

    public void Start()
    {
        Invoke("UpdateAllData", 1);

    }
    public override void PlayerCashUpdated(int PlayerCash)
    {
        PlayerCashTxt.text = "$ " + PlayerCash.ToString();
    }


    public override void PlayerInfo(string PlayerName)
    {
        SelectedPlayerNameTxt.text = PlayerName;
    }


    public override void PlayerGameTime(float GameTime)
    {
        // Shows the hours component only: 3725 seconds gives "01h 02m 05s", and 90000 seconds
        // gives "01h 00m 00s" because TimeSpan.Hours stays within 0 to 23.
        TimeSpan t = TimeSpan.FromSeconds(GameTime);

        string _timeTaken = string.Format("{0:D2}h {1:D2}m {2:D2}s",
                    t.Hours,
                    t.Minutes,
                    t.Seconds);

        GameplayTimerTxt.text = _timeTaken;
    }

    public override void CiviliansKills(int CivilianKills)
    {
        TotalKills_CiviliansTxt.text = CivilianKills.ToString();
    }

    public override void GangsterKills(int GangsterKills)
    {
        TotalKills_GangstersTxt.text = GangsterKills.ToString();
    }

    public void SwitchToggle()
    {
        isReady = !isReady;
    }

}
