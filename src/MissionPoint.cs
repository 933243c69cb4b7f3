/*
 * Trigger zone that shows the mission handler panel while an object tagged Player is inside and
 * hides it when that object leaves.
 */
using UnityEngine;

public class MissionPoint : MonoBehaviour
{
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider Coll)
	{
		if (Coll.tag == "Player")
		{
			CustomGameManager.Instance.MissionHandlerPanel.SetActive(true);
		}
	}

	void OnTriggerExit(Collider Coll)
	{
		if (Coll.tag == "Player")
		{
			CustomGameManager.Instance.MissionHandlerPanel.SetActive(false);
		}
	}
}
