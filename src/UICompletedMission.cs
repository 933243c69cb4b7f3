/*
 * Mission-completed panel. Enabling it reports completion and logs analytics. SetScreenAttributes
 * fills in the objective and reward and types the description one letter per frame, keeping the
 * Accept button hidden until the text is complete. Accept just hides the panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

public class UICompletedMission : MonoBehaviour {

	public Text objTxt;
	public Text descriptionTxt;
	public Text rewardTxt;
	public Button AcceptBtn;

	private string des;
	private int reward;

	void OnEnable()
	{
		AcceptBtn.onClick.RemoveAllListeners();
		AcceptBtn.onClick.AddListener(()=>OnAcceptReward());

		Zalrotro.IntegrationManager.Instance.OnGameCompleted();
		Zalrotro.IntegrationManager.Instance.UpdateAnalytics("Mission_Completed");
	}

	void OnDisable()
	{
		StopAllCoroutines();
	}

	public void SetScreenAttributes(string _missionObj,string _description,int _rewards)
	{
		objTxt.text = _missionObj;
		rewardTxt.text = _rewards.ToString();
		reward = _rewards;

		// Stopping first means a second call restarts the typing instead of leaving two coroutines
		// appending to the same text.
		StopAllCoroutines();
		StartCoroutine(typeDescription(_description));
	}

	IEnumerator typeDescription(string desc)
	{
		des = desc;
		descriptionTxt.text = string.Empty;
		AcceptBtn.gameObject.SetActive(false);
		foreach (char letter in des)
		{
			descriptionTxt.text += letter;

			yield return new WaitForEndOfFrame();
		}
		AcceptBtn.gameObject.SetActive(true);
	}

	void OnAcceptReward()
	{
		gameObject.SetActive(false);
	}
}
