/*
 * When a vehicle enters this trigger, the script shows a panel and puts mission content at the
 * object tagged Drop. It then waits two seconds and reports the mission complete to the game
 * manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissionEndScript : MonoBehaviour
{
    public GameObject girls;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, which lets it pause on
    /// WaitForSeconds.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider other)
    {
    
        if (other.gameObject.CompareTag("Vehicle"))
        {
         
            switch(CustomGameManager.currentMissionNumber)
            {
                // Mission 3 spawns the girls prefab at the drop point; every other mission moves
                // the FirstAid object there.
                case 3:
                    CustomGameManager.Instance.ShowHidePanel.SetActive(true);
                    Instantiate(girls, GameObject.FindGameObjectWithTag("Drop").transform.position, Quaternion.identity);
                    yield return new WaitForSeconds(2f);

                    CustomGameManager.Instance.MissionCompletedFunction();
                    break;
                default:
                    CustomGameManager.Instance.ShowHidePanel.SetActive(true);
                    GameObject.FindGameObjectWithTag("FirstAid").transform.position = GameObject.FindGameObjectWithTag("Drop").transform.position;
                    yield return new WaitForSeconds(2f);

                    CustomGameManager.Instance.MissionCompletedFunction();
                    break;
            }
        }
    }
}
