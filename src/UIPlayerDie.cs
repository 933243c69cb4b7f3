/*
 * Death screen that offers a way to recover. On enable it reports the failure and shows a
 * watch-video panel. Update counts down timeToPay and then switches to a pay-cash panel. A
 * completed cash video or a paid fine closes the screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using System;

public class UIPlayerDie : MonoBehaviour {
	
	private float timer;
	public Text TimeTxt;
	public Text descriptionTxt;
	public Text fineTxt;
	public Button PayFineBtn;
	public Button WatchVideoBtn;
	public GameObject PayCashPanel;
	public GameObject WatchVideoPanel;
	public float timeToPay=5;
	string des = string.Empty;
	private bool timesUp;

	private int fine;

	void OnEnable()
	{
		WatchVideoPanel.SetActive(true);
		PayCashPanel.SetActive(false);
		timer = timeToPay;
		timesUp = false;

		PayFineBtn.onClick.RemoveAllListeners();
		PayFineBtn.onClick.AddListener(()=>OnPayingFee());

		WatchVideoBtn.onClick.RemoveAllListeners();
		WatchVideoBtn.onClick.AddListener(()=>OnWatchVideo());

		Zalrotro.IntegrationManager.Instance.OnGameFailed();
	}

	public void SetAttributes(string _recoverMsg,int _fine)
	{
		fineTxt.text = _fine.ToString();
		fine = _fine;

		StopAllCoroutines();
		// The object must already be active, because a coroutine cannot start on an inactive
		// object.
		StartCoroutine(typeDescription(_recoverMsg));
	}

	/// <summary>
	/// Counts down timeToPay and, when it runs out, swaps the video panel for the pay-cash panel.
	/// OnEnable restarts the countdown, so each death gets the whole time.
	/// </summary>
	void Update()
	{
		if (!timesUp)
		{
			timer -= Time.deltaTime;
			if (timer < 0)
			{
				// Clamping to 0 keeps the display from showing a negative time on the frame where
				// the panels switch.
				timer = 0;
				timesUp = true;

				WatchVideoPanel.SetActive(false);
				PayCashPanel.SetActive(true);
			}
			
			// For example, a timer of 4.7 becomes "00h 00m 04s", since Seconds drops the fraction.
			TimeSpan time = TimeSpan.FromSeconds(timer);
			string str = string.Format("{0:D2}h {1:D2}m {2:D2}s", time.Hours, time.Minutes, time.Seconds);
			TimeTxt.text = str;
		}
	}

	IEnumerator typeDescription(string desc)
	{
		des = desc;
		descriptionTxt.text = string.Empty;
		foreach (char letter in des)
		{
			descriptionTxt.text += letter;

			yield return new WaitForEndOfFrame();
		}
	}	

	void OnWatchVideo()
	{
		if (Zalrotro.IntegrationManager.Instance.hasUnityAds_RewardedVideo())
		{
			// The handler is subscribed before the video is shown. Setting timesUp stops the
			// countdown, so the pay panel does not replace the video panel while the video runs.
			Zalrotro.IntegrationManager.Instance.OnRewardedVideoCallBack += CallBackForVideo;
			Zalrotro.IntegrationManager.Instance.ShowUnityAds_RewardedVideo(Zalrotro.RewardType.Cash, 1);

			timesUp = true;
		}
	}

	public void CallBackForVideo(Zalrotro.RewardVideoResults _result, Zalrotro.RewardType _type, int _value)
	{
		// Unsubscribing first keeps one handler per shown video. Any result other than a completed
		// cash reward leaves the screen open on the video panel with the countdown stopped.
		Zalrotro.IntegrationManager.Instance.OnRewardedVideoCallBack -= CallBackForVideo;
		if (_result == Zalrotro.RewardVideoResults.Completed && _type == Zalrotro.RewardType.Cash)
		{
			gameObject.SetActive(false);
		}
	}

	void OnPayingFee()
	{
		// Uses the unprefixed "TotalCash" key. An exact balance is enough, so 50 cash pays a fine
		// of 50 and leaves 0.
		if (PlayerPrefs.GetInt("TotalCash") >= fine)
		{
			PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash")-fine);
			gameObject.SetActive(false);
		}else{
			Zalrotro.IntegrationManager.Instance.ShowDialogue("Sorry","You have ran out of cash, please get back into city again!","OK","main");
		}
	}
}
