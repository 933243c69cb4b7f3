/*
 * Runs the in-game store for playable characters and cash packs. Each player's state is saved in
 * PlayerPrefs under its name plus "_Status" as Unpurchased, Purchased or Selected, and
 * UpdatePlayerStore rebuilds the buttons and toggles from those strings. A cash buy debits cash,
 * marks the item and selects it. A store buy subscribes PurchaseCallBack to IntegrationManager,
 * starts the purchase, and then credits cash or selects a player when the result comes back.
 * SelectPlayer is the one place that writes Selected, and it rewrites every other player's status
 * so only one is stored as Selected.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Zalrotro;

public class Shopping : MonoBehaviour
{

    [HideInInspector]
    public bool isShop;
    [Space(10.0f)]
    [Header("		Players")]
    public ToggleGroup PlayerToggleGroup;
    /// <summary>
    /// Entries are matched by Name in SelectPlayer and by ProductID in PurchaseCallBack, so names
    /// and product ids need to be distinct across entries; players sharing a Name are all marked
    /// Selected together.
    /// </summary>
    public PlayerItem[] Players;

    [Header("		Cash Packs")]
    [Space(10.0f)]
    public CashItem[] CashPacks;

    [HideInInspector]
    public bool isReady = true;
    [HideInInspector]
    public string TextInfo = string.Empty;



    /// <summary>
    /// Cash packs are wired first, then the player list, which may call SelectPlayer for a saved
    /// Selected player and so raise updatePlayer at start-up.
    /// </summary>
    void Start()
    {
        UpdateCashPackUI();
        UpdatePlayerStore();

    }



    public void SwitchToggleShop()
    {
        isShop = !isShop;

    }


    /// <summary>
    /// Runs once per store purchase. It removes itself from OnItemPurchased before anything else,
    /// so the subscription added in BuyFromInapp never stacks across purchases.
    /// </summary>
    public void PurchaseCallBack(bool isPurchased, string sku)
    {
        IntegrationManager.Instance.OnItemPurchased -= PurchaseCallBack;

        string _Msg = string.Empty;

        if (isPurchased)
        {
            // The three cash pack skus credit fixed amounts here; CashItem.CashValue plays no part
            // in the credit.
            if (sku.Equals("cp_1"))
            {
                //Basic Bundle
                EventHandlers.updateCash(1000);
                _Msg = "You have purchased 'Basic Bundle' of 1000 $. You also have rewarded bonus of 'Remove Ads' purchases";
            }
            else if (sku.Equals("cp_2"))
            {
                //Exclusive Bundle
                EventHandlers.updateCash(5000);
                _Msg = "You have purchased 'Exclusive Bundle' of 5000 $. You also have rewarded bonus of 'Remove Ads' purchases";
            }
            else if (sku.Equals("cp_3"))
            {
                //Premium Bundle
                EventHandlers.updateCash(10000);
                _Msg = "You have purchased 'Premium Bundle' of 10000 $. You also have rewarded bonus of 'Remove Ads' purchases";
            }
            else
            {
                // A player bought in the store is unlocked and selected, as one bought with cash.
                for (int i = 0; i < Players.Length; i++)
                {
                    // Any sku other than the cash packs is looked up among Players by ProductID;
                    // when none matches, no player changes and the message shown stays empty.
                    if (Players[i].ProductID == sku)
                    {
                        SelectPlayer(Players[i].Name);
                        _Msg = "You have purchased " + Players[i].Name + " successfully";
                    }
                }
                // Rebuilds buttons and toggles so the newly Selected player loses its buy buttons.
                UpdatePlayerStore();
            }

            IntegrationManager.Instance.ShowDialogue("Congrats!", _Msg, "Thanks", "ok");
            // The event name embeds the sku, e.g. cp_2 gives "Inapp_cp_2_Success".
            IntegrationManager.Instance.UpdateAnalytics("Inapp_" + sku + "_Success");
        }
        else
        {

            _Msg = "You are failed to purchase this item";
            IntegrationManager.Instance.ShowDialogue("Sorry!", _Msg, "OK", "ok");

            // A failed cp_2 purchase is logged as "Inapp_cp_2_Failed".
            IntegrationManager.Instance.UpdateAnalytics("Inapp_" + sku + "_Failed");
        }

    }


    /// <summary>
    /// PurchaseCallBack is subscribed before the consumable purchase starts, so the result cannot
    /// arrive unheard. With no IntegrationManager instance nothing happens, and when the store is
    /// not connected only an error dialogue is shown.
    /// </summary>
    public void BuyFromInapp(string product_id, string itemName)
    {

        if (IntegrationManager.Instance)
        {

            if (IntegrationManager.Instance.isConnectedInapp())
            {

                IntegrationManager.Instance.OnItemPurchased += PurchaseCallBack;

                IntegrationManager.Instance.Purchase_Consumable(product_id);


            }
            else
            {

                IntegrationManager.Instance.ShowDialogue("Connection error", "Please try again later", "OK", "ok");
            }
        }


    }

    /// <summary>
    /// The balance is checked before any change, and a price equal to the balance is allowed: a
    /// price of 550 with 550 in hand passes.
    /// </summary>
    public void BuyFromCash(int Value, string itemName)
    {
        if (EventHandlers.getTotalCash() >= Value)
        {


            // The price is negated so the same updateCash call used for credits debits it: 550 is
            // passed as -550.
            Value *= -1;
            EventHandlers.updateCash(Value);

            // The item is marked Purchased first; SelectPlayer right after turns it into Selected
            // and demotes the previously selected player to Purchased.
            PlayerPrefs.SetString(itemName + "_Status", "Purchased");
            print("Item Price : " + Value);
            print("Item NAme : " + itemName);

            SelectPlayer(itemName);
            string _msg = "You have purchased " + itemName + " successfully";
            IntegrationManager.Instance.ShowDialogue("Congrats!", _msg, "OK", "ok");
        }
        else
        {
            IntegrationManager.Instance.ShowDialogue("NO Cash", "Ran out of cash", "OK", "ok");
        }

        // Runs on both outcomes, rebuilding the store from the saved statuses.
        UpdatePlayerStore();


    }

    /// <summary>
    /// For each player it refreshes labels, adds the toggle to the group, then branches on the
    /// saved status. Button and toggle listeners are always cleared before new ones are added, so
    /// calling this after every purchase never stacks handlers. A status string other than the
    /// three known values leaves the player's buttons and toggle as UpdateUI set them.
    /// </summary>
    private void UpdatePlayerStore()
    {

        for (int i = 0; i < Players.Length; i++)
        {

            Players[i].UpdateUI();

            // The toggle group is what keeps only one player toggle on at a time.
            PlayerToggleGroup.RegisterToggle(Players[i].Selected);

            // A player seen for the first time is stored as Unpurchased and set up exactly like
            // the Unpurchased branch below.
            if (!PlayerPrefs.HasKey(Players[i].Name + "_Status"))
            {
                PlayerPrefs.SetString(Players[i].Name + "_Status", "Unpurchased");


                Players[i].isPurchased = false;

                // The price and name are copied into locals declared inside the loop so each
                // delegate captures its own values; capturing i would leave every button using the
                // value i has after the loop ends.
                int _cashValue = Players[i].CashValue;
                string _itemName = Players[i].Name;
                Players[i].CashBtn.onClick.RemoveAllListeners();
                Players[i].CashBtn.onClick.AddListener(delegate { BuyFromCash(_cashValue, _itemName); });

                string inappid = Players[i].ProductID;
                Players[i].BuyBtn.onClick.RemoveAllListeners();
                Players[i].BuyBtn.onClick.AddListener(delegate { BuyFromInapp(inappid, _itemName); });

                // Local items can be bought only with cash, so the store button is hidden.
                if (Players[i].isLocalItem)
                {
                    Players[i].BuyBtn.gameObject.SetActive(false);
                    Players[i].CashBtn.gameObject.SetActive(true);
                }
                else
                {
                    Players[i].BuyBtn.gameObject.SetActive(true);
                    Players[i].CashBtn.gameObject.SetActive(true);
                }
                Players[i].Selected.onValueChanged.RemoveAllListeners();
                // Not owned, so the toggle cannot be switched on and has no listener.
                Players[i].Selected.interactable = Players[i].isPurchased;



            }
            else
            {

                // The saved Selected player is switched on and passed to SelectPlayer, which
                // raises updatePlayer again and rewrites the other players' statuses while players
                // later in the array are still unloaded.
                if (PlayerPrefs.GetString(Players[i].Name + "_Status") == "Selected")
                {

                    Players[i].isPurchased = true;

                    Players[i].BuyBtn.gameObject.SetActive(false);
                    Players[i].CashBtn.gameObject.SetActive(false);

                    Players[i].Selected.interactable = Players[i].isPurchased;
                    Players[i].Selected.onValueChanged.RemoveAllListeners();
                    // Owned players react to toggle changes through SelectPlayer(bool).
                    Players[i].Selected.onValueChanged.AddListener(SelectPlayer);
                    Players[i].Selected.isOn = true;
                    SelectPlayer(Players[i].Name);


                }
                else if (PlayerPrefs.GetString(Players[i].Name + "_Status") == "Purchased")
                {

                    Players[i].isPurchased = true;

                    Players[i].BuyBtn.gameObject.SetActive(false);
                    Players[i].CashBtn.gameObject.SetActive(false);

                    
                    Players[i].Selected.onValueChanged.RemoveAllListeners();
                    Players[i].Selected.onValueChanged.AddListener(SelectPlayer);
                    Players[i].Selected.interactable = Players[i].isPurchased;

                }

                else if (PlayerPrefs.GetString(Players[i].Name + "_Status") == "Unpurchased")
                {

                    Players[i].isPurchased = false;

                    int _cashValue = Players[i].CashValue;
                    string _itemName = Players[i].Name;
                    Players[i].CashBtn.onClick.RemoveAllListeners();
                    Players[i].CashBtn.onClick.AddListener(delegate { BuyFromCash(_cashValue, _itemName); });

                    string inappid = Players[i].ProductID;
                    Players[i].BuyBtn.onClick.RemoveAllListeners();
                    Players[i].BuyBtn.onClick.AddListener(delegate { BuyFromInapp(inappid, _itemName); });

                    if (Players[i].isLocalItem)
                    {
                        Players[i].BuyBtn.gameObject.SetActive(false);
                        Players[i].CashBtn.gameObject.SetActive(true);
                    }
                    else
                    {
                        Players[i].BuyBtn.gameObject.SetActive(true);
                        Players[i].CashBtn.gameObject.SetActive(true);
                    }
                    Players[i].Selected.onValueChanged.RemoveAllListeners();
                    Players[i].Selected.interactable = Players[i].isPurchased;

                }


            }

            print("Player : " + Players[i].Name + " Status: " + PlayerPrefs.GetString(Players[i].Name + "_Status"));

        }


    }


    /// <summary>
    /// Called by a toggle with its new value. It selects each player whose toggle state equals that
    /// value. Each SelectPlayer(string) call overwrites all statuses, so when several match, the
    /// last one in array order is what stays saved as Selected.
    /// </summary>
    private void SelectPlayer(bool value)
    {

        for (int i = 0; i < Players.Length; i++)
        {
            if (Players[i].Selected.isOn == value)
            {
                SelectPlayer(Players[i].Name);
            }
        }

    }

    /// <summary>
    /// Writes Selected for every player whose Name equals pname and raises updatePlayer for it;
    /// every other player is set to Purchased or Unpurchased. With no match, no player is left
    /// Selected.
    /// </summary>
    private void SelectPlayer(string pname)
    {

        for (int i = 0; i < Players.Length; i++)
        {

            if (Players[i].Name == pname)
            {

                PlayerPrefs.SetString(Players[i].Name + "_Status", "Selected");

                EventHandlers.updatePlayer(Players[i].Name);
            }
            else
            {
                // A player not loaded yet keeps the purchase it has saved.
                if (Players[i].isPurchased || PlayerPrefs.GetString(Players[i].Name + "_Status") == "Purchased")
                {
                    PlayerPrefs.SetString(Players[i].Name + "_Status", "Purchased");
                }
                else
                {
                    PlayerPrefs.SetString(Players[i].Name + "_Status", "Unpurchased");
                }
            }
        }
    }


    /// <summary>
    /// Each pack shows its localized price, and its buy button starts a store purchase with the
    /// pack's product id; the amount credited is decided later in PurchaseCallBack.
    /// </summary>
    private void UpdateCashPackUI()
    {

        for (int i = 0; i < CashPacks.Length; i++)
        {
            CashPacks[i].UpdateUI();


            CashPacks[i].BuyBtn.onClick.RemoveAllListeners();

            string inappID = CashPacks[i].getProductID();
            string itemName = CashPacks[i].Name;
            CashPacks[i].BuyBtn.onClick.AddListener(delegate { BuyFromInapp(inappID, itemName); });

        }

    }

    public void SwitchToggle()
    {
        isReady = !isReady;
    }

    /// <summary>
    /// Inspector-set data and UI references for one purchasable player; isPurchased is runtime
    /// state set by UpdatePlayerStore and is not itself saved.
    /// </summary>
    [System.Serializable]
    public class PlayerItem
    {
        public Text NameTxt;
        public string Name = "Player Name";
        public Text DescriptionTxt;

        [TextArea(3, 10)]
        public string Description = "Please add description";

        public Text CashValueTxt;
        public Text BuyValueTxt;
        public bool isLocalItem;
        public Button CashBtn;
        public Button BuyBtn;

        public Image ProfileIcon;
        public Sprite ProfileSprite;
        public Toggle Selected;




        public string ProductID = "player_one";
        public int CashValue = 550;

        public bool isPurchased;

        /// <summary>
        /// Fills the labels and icon. The store price label is fixed text until setPriceForItem
        /// replaces it. A local item has its store button hidden and its cash button left as it
        /// was.
        /// </summary>
        public void UpdateUI()
        {
            NameTxt.text = Name;
            DescriptionTxt.text = Description;
            CashValueTxt.text = CashValue.ToString();

            BuyValueTxt.text = "$0.99";

            ProfileIcon.overrideSprite = ProfileSprite;

            if (isLocalItem)
            {
                BuyBtn.gameObject.SetActive(false);
            }
            else
            {
                BuyBtn.gameObject.SetActive(true);
                CashBtn.gameObject.SetActive(true);
            }


        }


        public void setPriceForItem(string priceValue)
        {
            BuyValueTxt.text = priceValue;
        }


        public string getItemID()
        {
            return ProductID;
        }

    }


    /// <summary>
    /// Inspector data and UI references for one cash pack sold through the store.
    /// </summary>
    [System.Serializable]
    public class CashItem
    {
        public Text NameTxt;
        public string Name = "Cash Pack Name";
        public Text DescriptionTxt;

        [TextArea(3, 10)]
        public string Description = "Please add description";
        public Text ValueTxt;
        public Button BuyBtn;


        public int CashValue = 550;
        public string ProductID = "cp_1";

        public void UpdateUI()
        {
            NameTxt.text = Name;
            DescriptionTxt.text = Description;


            // Requires IntegrationManager.Instance to exist when the store starts.
            ValueTxt.text = IntegrationManager.Instance.getLocalizePrice(getProductID());



        }

        public string getProductID()
        {
            return ProductID;
        }
    }

}
