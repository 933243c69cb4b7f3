/*
 * Statistics screen that wires its back button in Awake and fills in the player name and cash
 * total from prefs in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIStaticsScreen : MonoBehaviour {

	[SerializeField]
	private Button btn_Back;

	[SerializeField]
	private Text txt_PlayerName;

	[SerializeField]
	private Text txt_TotalCash;

	[SerializeField]
	private Text txt_TotalGamePlayTime;

	// Use this for initialization
	void Awake () {
		btn_Back.onClick.AddListener(OnBack);
	}

	void Start () {
		InitScreen ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void InitScreen() {
		// A name that was never saved shows as the text "null", and cash defaults to 0. Both are
		// read only once, in Start.
		txt_PlayerName.text = GameConfiguration.GetStringPrefsValue (GameConfiguration.gameSelectedPlayerKey);
		txt_TotalCash.text = GameConfiguration.GetIntegerPrefsValue (GameConfiguration.gameCashKey).ToString();
	}

	void OnBack() {
	
	}
}
