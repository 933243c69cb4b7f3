/*
 * Main screen that connects its six buttons to handlers in Awake and shows the saved cash total in
 * Start.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Events;

public class UIMainScreen : MonoBehaviour {
	
	[SerializeField]
	private Button btn_SettingScreen;

	[SerializeField]
	private Button btn_StaticsScreen;
	
	[SerializeField]
	private Button btn_ShopScreen;
	
	[SerializeField]
	private Button btn_FreeCash;
	
	[SerializeField]
	private Button btn_Next;
	
	[SerializeField]
	private Button btn_Back;
	
	[SerializeField]
	private Text txt_TotalCash;

	// Use this for initialization
	void Awake () {
		btn_SettingScreen.onClick.AddListener (OnSettingScreen);
		btn_StaticsScreen.onClick.AddListener (OnStaticsScreen);
		btn_ShopScreen.onClick.AddListener (OnShopScreen);
		btn_FreeCash.onClick.AddListener (OnFreeCash);
		btn_Next.onClick.AddListener (OnNext);
		btn_Back.onClick.AddListener (OnBack);
	}

	void Start () {
		InitScreen ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void InitScreen() {
		// The cash is read through GameConfiguration, so the key is "Game_Cash" and an unsaved
		// total shows 0. It is read only once, in Start, so later cash changes do not refresh this
		// text.
		txt_TotalCash.text = GameConfiguration.GetIntegerPrefsValue (GameConfiguration.gameCashKey).ToString();
	}

	void OnSettingScreen() {
	
	}

	void OnStaticsScreen() {
	
	}

	void OnShopScreen() {	
	
	}

	void OnFreeCash() {
	
	}

	void OnNext() {
	
	}

	void OnBack() {
	
	}
}
