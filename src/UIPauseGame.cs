/*
 * Pause dialog that sets up its shared Yes/No buttons as Home and Resume each time it is enabled.
 * Home loads the main menu, Resume just closes the panel, and disabling the panel sets the time
 * scale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIPauseGame : MonoBehaviour {

	public Button NoBtn;
	public Button YesBtn;
	public Text TitleTxt;
	public Text DescriptionTxt;

	public Slider SensSlider;
	public Text SensTxt;
	[Range(1.0f,10.0f)]
	public float SensValue = 1;

	void OnEnable()
	{
		LeaveThisMission();
	}

	void OnDisable()
	{
		Time.timeScale = 1;
	}

	private void LeaveThisMission()
	{
		YesBtn.onClick.RemoveAllListeners();
		YesBtn.onClick.AddListener(()=>GoToMainMenu());

		NoBtn.onClick.RemoveAllListeners();
		NoBtn.onClick.AddListener(()=>ClosePanel());

		// Each button's first child must carry a Text component to hold the label.
		YesBtn.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Home";
		NoBtn.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Resume";

		TitleTxt.text = "Pause";
		DescriptionTxt.text = "Do you resume the Game?";

		Zalrotro.IntegrationManager.Instance.UpdateAnalytics("Mission_Left");
	}
	
	void GoToMainMenu()
	{
		Zalrotro.IntegrationManager.Instance.LoadScene("MainMenu");
		ClosePanel();
	}

	public void UpdateSensTxt(float Value)
	{
		// The value is shown with one decimal, so 3.46 becomes "3.5", and it is saved without the
		// prefix under "MouseSensitivity".
		SensTxt.text = Value.ToString("0.0");
		SensValue = Value;
		PlayerPrefs.SetFloat("MouseSensitivity",Value);
	}

	private void ClosePanel()
	{
		gameObject.SetActive(false);
	}
}
