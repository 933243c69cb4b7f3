/*
 * Runs a character carousel. Next and Previous hide all player models, move the static index with
 * wraparound between 0 and 3, switch between the buy and select buttons using a PlayerPrefs unlock
 * flag, and show the chosen model. Buy checks TotalCash and opens a confirmation panel. BuyYes
 * deducts the price and stores the unlock flag. Players is indexed up to 3, so it needs at least
 * four entries.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlayerSelection : MonoBehaviour
{
    public GameObject buyBtn;
    public GameObject selectBtn;
    public int[] Prices;
    public GameObject PriceImage;
    public Text PriceText;
    /// <summary>
    /// Static, so other scripts can read the chosen index and it lasts across scene loads; Start
    /// resets it to 0.
    /// </summary>
    public static int currentIndex;
    public GameObject BuyConfirmation;
    public GameObject InsuffecientcoinsPanel;
    public string[] playersIds;
    public GameObject[] Players;

    void Start()
    {
        // Player 0 is always unlocked, so the first character shown can be selected without buying
        // it.
        PlayerPrefs.SetInt("UnlockPlayer0", 1);
        currentIndex = 0;
        // An unlocked player shows the select button; a locked one shows the buy button and the
        // price. Next and Previous repeat this same toggle.
        if (PlayerPrefs.GetInt("UnlockPlayer" + currentIndex) == 1)
        {
            buyBtn.SetActive(false);
            PriceImage.SetActive(false);
            selectBtn.SetActive(true);
        }
        else
        {
            buyBtn.SetActive(true);
            PriceImage.SetActive(true);
            PriceText.text = "$" + Prices[currentIndex];
            selectBtn.SetActive(false);
        }


    }
    // Update is called once per frame
    void Update()
    {

    }

    public void Next()
    {
        // Hides every model first, so only the one activated at the end stays visible.
        for (int i = 0; i <= Players.Length - 1; i++)
        {
            Players[i].SetActive(false);
        }
        // Wraps from 3 back to 0, so at 3 Next gives 0 and at 1 it gives 2. The bound is fixed at
        // 3 whatever Players.Length is.
        if (currentIndex < 3)
        {
            currentIndex += 1;
            print(currentIndex);
            if (PlayerPrefs.GetInt("UnlockPlayer" + currentIndex) == 1)
            {
                buyBtn.SetActive(false);
                PriceImage.SetActive(false);
                selectBtn.SetActive(true);
            }
            else
            {
                buyBtn.SetActive(true);
                PriceImage.SetActive(true);
                PriceText.text = "$" + Prices[currentIndex];
                selectBtn.SetActive(false);
            }

        }
        else
        {
            currentIndex = 0;
            if (PlayerPrefs.GetInt("UnlockPlayer" + currentIndex) == 1)
            {
                buyBtn.SetActive(false);
                PriceImage.SetActive(false);
                selectBtn.SetActive(true);
            }
            else
            {
                buyBtn.SetActive(true);
                PriceImage.SetActive(true);
                PriceText.text = "$" + Prices[currentIndex];
                selectBtn.SetActive(false);
            }

        }
        Players[currentIndex].SetActive(true);
    }
    public void Previous()
    {
        for (int i = 0; i <= Players.Length - 1; i++)
        {
            Players[i].SetActive(false);
        }
        // Mirrors Next: at 0, Previous wraps to 3.
        if (currentIndex > 0)
        {
            currentIndex -= 1;
            if (PlayerPrefs.GetInt("UnlockPlayer" + currentIndex) == 1)
            {
                buyBtn.SetActive(false);
                PriceImage.SetActive(false);
                selectBtn.SetActive(true);
            }
            else
            {
                buyBtn.SetActive(true);
                PriceImage.SetActive(true);
                PriceText.text = "$" + Prices[currentIndex];
                selectBtn.SetActive(false);
            }

        }
        else
        {
            currentIndex = 3;
            if (PlayerPrefs.GetInt("UnlockPlayer" + currentIndex) == 1)
            {
                buyBtn.SetActive(false);
                PriceImage.SetActive(false);
                selectBtn.SetActive(true);
            }
            else
            {
                buyBtn.SetActive(true);
                PriceImage.SetActive(true);
                PriceText.text = "$" + Prices[currentIndex];
                selectBtn.SetActive(false);
            }
        }
        Players[currentIndex].SetActive(true);
    }

    public void Buy()
    {
        // A missing TotalCash key reads as 0. With 500 cash, a price of 300 opens the
        // confirmation, while a price of 600 shows the insufficient-coins panel.
        if (PlayerPrefs.GetInt("TotalCash") >= Prices[currentIndex])
        {


            BuyConfirmation.SetActive(true);
        }
        else
        {
            InsuffecientcoinsPanel.SetActive(true);
        }
    }
    public void BuyYes()
    {
        // Relies on Buy having checked the balance first; for example, 500 cash minus a price of
        // 300 leaves 200.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - Prices[currentIndex]);
        PlayerPrefs.SetInt("UnlockPlayer" + currentIndex, 1);
        buyBtn.SetActive(false);
        PriceImage.SetActive(false);
        selectBtn.SetActive(true);
        BuyConfirmation.SetActive(false);
    }
    public void BuyNo()
    {

        BuyConfirmation.SetActive(false);
    }
    public void BuyInApp()
    {
        // Passes the store product id stored for the current index to UIManager's purchase
        // routine.
        UIManager.Instance.PurchasePlayer(playersIds[currentIndex]);
    }
    public void DontBuyInApp()
    {

        InsuffecientcoinsPanel.SetActive(false);
    }

    public void Play()
    {

    }

}
