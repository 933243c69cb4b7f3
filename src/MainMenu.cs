/*
 * Main menu screen that shows the player name and cash when the base screen reports them. It wires
 * the menu buttons in Start. In Update, while _playScreens is set, it cycles the background image
 * through MainScreens with a fade.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class MainMenu : UIBaseScreen {

	[HideInInspector]
	public bool isMainMenu;
	public Sprite[] MainScreens;
	public Image MainScreen;
	public bool _playScreens;
	public Text SelectedPlayerNameTxt;
	public Text PlayerCashTxt;
	public Button WatchVideoBtn;
	public Button SocializeBtn;
	public Button PlayBtn;
	public Button exitBtn;
	public Button cashBtn;
	private int indexOfScreen;
	private float timerScreen;
	private float timerFade;
	public float timeToStay = 10;
	public float timeOfFade = 0.2f;
	[HideInInspector]
	public bool isReady = true;
	[HideInInspector]
	public string TextInfo = string.Empty;

	public void SwitchToggleMainMenu()
	{
		isMainMenu = !isMainMenu;
	}

	public override void PlayerCashUpdated(int PlayerCash)
	{
		PlayerCashTxt.text = "$ "+PlayerCash.ToString();
	}

	public override void PlayerInfo(string PlayerName)
	{
		SelectedPlayerNameTxt.text = PlayerName;
	}

	public override void Start()
	{
		// RemoveAllListeners clears only listeners added from script, so a repeated Start call
		// does not stack duplicate handlers. Listeners assigned in the inspector stay.
		WatchVideoBtn.onClick.RemoveAllListeners();
		WatchVideoBtn.onClick.AddListener(()=>WatchVideo());

		SocializeBtn.onClick.RemoveAllListeners();
		SocializeBtn.onClick.AddListener(()=>ShareGame());

		PlayBtn.onClick.RemoveAllListeners();
		PlayBtn.onClick.AddListener(()=>PlayGame());

		exitBtn.onClick.RemoveAllListeners();
		exitBtn.onClick.AddListener(()=>ExitGame());

		cashBtn.onClick.RemoveAllListeners();
		cashBtn.onClick.AddListener(()=>OpenCashPanel());
	}

	void OpenCashPanel()
	{
		Zalrotro.IntegrationManager.Instance.ShowDialogue("Cash Pack","Do you want to add more cash?","Cash Packs","Shop_cash");
	}
	

	public void SwitchToggle()
	{
		isReady = !isReady;
	}

	void Update()
	{
		// With the defaults, an image stays for 10 seconds and fades out over 0.2 seconds. It then
		// gets the next sprite and fades back in through the else branch on the following frame,
		// because timerScreen was reset.
		if(_playScreens)
		{
			timerScreen += Time.deltaTime;
			if (timerScreen >= timeToStay)
			{
				timerFade += Time.deltaTime;
				MainScreen.CrossFadeAlpha(0, timeOfFade, false);
				if (timerFade >= timeOfFade)
				{
					timerScreen = 0;
					timerFade = 0;
					MainScreen.overrideSprite = MainScreens[indexOfScreen];
					indexOfScreen++;
					// The index wraps so the sprites repeat. MainScreens must hold at least one
					// sprite, and the first swap shows element 0.
					if (indexOfScreen >= MainScreens.Length)
					{
						indexOfScreen = 0;
					}
				}
			}else
			{
				MainScreen.CrossFadeAlpha(1, timeOfFade, false);
			}
		}
	}
}
