/*
 * Mission-failed panel that mirrors the completed one. Enabling it reports failure and logs
 * analytics. SetScreenAttributes shows the objective and bonus and types the failure message one
 * letter per frame. Accept appears once typing ends and hides the panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

public class UIFailedMission : MonoBehaviour {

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

		Zalrotro.IntegrationManager.Instance.OnGameFailed();
		Zalrotro.IntegrationManager.Instance.UpdateAnalytics("Mission_Failed");
	}

	void OnDisable()
	{
		StopAllCoroutines();
	}

	public void SetScreenAttributes(string _missionObj,string _failedMsg,int _bonus)
	{
		objTxt.text = _missionObj;
		rewardTxt.text = _bonus.ToString();
		reward = _bonus;

		StopAllCoroutines();
		StartCoroutine(typeDescription(_failedMsg));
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
		// If the panel is disabled mid-typing, OnDisable stops the coroutine and Accept stays
		// hidden until SetScreenAttributes runs again.
		AcceptBtn.gameObject.SetActive(true);
	}

	void OnAcceptReward()
	{
		gameObject.SetActive(false);
	}
}
