/*
 * Plays a two-line exchange each time the panel is enabled. A random caller line is typed out
 * letter by letter, then a random player line. Either answer button hides both this panel and its
 * parent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

public class UICallerMission : MonoBehaviour {

	public string[] callerMessages;
	public string[] playerMessages;
	public Text playerMsg;
	public Text callerMsg;
	public Button yesBtn;
	public Button noBtn;


	void OnEnable()
	{
		yesBtn.onClick.RemoveAllListeners();
		yesBtn.onClick.AddListener(()=>OnYesPress());

		noBtn.onClick.RemoveAllListeners();
		noBtn.onClick.AddListener(()=>OnNoPress());

		playerMsg.text = string.Empty;

		// Random.Range with integers excludes the upper bound, so any index it returns is valid,
		// but both message arrays must be non-empty.
		int rand1 = Random.Range(0,callerMessages.Length);
		StopAllCoroutines();
		StartCoroutine(typeMessageCaller(callerMessages[rand1]));
	}

	IEnumerator typeMessageCaller(string msg)
	{
		callerMsg.text = string.Empty;
		foreach (char letter in msg)
		{
			// A wait this short still resumes no earlier than the next frame, so the text grows by
			// about one letter per frame.
			yield return new WaitForSeconds(0.0001f);
			callerMsg.text += letter;
		}

		int rand1 = Random.Range(0,playerMessages.Length);
		StartCoroutine(typeMessagePlayer(playerMessages[rand1]));
	}

	IEnumerator typeMessagePlayer(string msg)
	{
		playerMsg.text = string.Empty;
		foreach (char letter in msg)
		{
			yield return new WaitForSeconds(0.0001f);
			playerMsg.text += letter;
		}
	}

	void OnDisable()
	{
		StopAllCoroutines();
	}

	public void OnYesPress()
	{
		gameObject.transform.parent.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}

	public void OnNoPress()
	{
		gameObject.transform.parent.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}
}
