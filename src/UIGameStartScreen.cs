/*
 * Start screen that wires its five buttons to their handlers in Awake and calls InitScreen from
 * Start.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Events;

public class UIGameStartScreen : MonoBehaviour {

	[SerializeField]
	private Button btn_StartGame;

	[SerializeField]
	private Button btn_QuitGame;

	[SerializeField]
	private Button btn_MoreGame;

	[SerializeField]
	private Button btn_UnlockAll;

	[SerializeField]
	private Button btn_RemoveAds;

	// Use this for initialization
	void Awake () {
		// All five serialized buttons must be assigned in the inspector, or this throws. Awake
		// runs once per object, so each button gets a single handler.
		btn_StartGame.onClick.AddListener (OnStartGame);
		btn_QuitGame.onClick.AddListener (OnQuitGame);
		btn_MoreGame.onClick.AddListener (OnMoreGames);
		btn_UnlockAll.onClick.AddListener (OnUnlockAll);
		btn_RemoveAds.onClick.AddListener (OnRemoveAds);
	}

	void Start () {
		InitScreen ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void InitScreen() {

	}

	void OnStartGame() {

	}

	void OnQuitGame() {

	}

	void OnMoreGames() {

	}

	void OnUnlockAll() {

	}

	void OnRemoveAds() {

	}
}
