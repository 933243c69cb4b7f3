/*
 * Holds the settings of one mission (title, objective, time limit, reward, target number, prefab)
 * as a serializable data object. It can also switch scene objects on or off when the mission is
 * enabled.
 */
using UnityEngine;
using AldeVia;

namespace AldeVia
{
	[System.Serializable]

	public class Level
	{
		public Level myLevel;
		public LevelType typeOfLevel;
		public string titleOfLevel = "Level Title...";
		public string objectiveOfLevel = "Level Objective...";
		public float timeToComplete = 120;
		public int rewardOfLevel = 10;
		public bool activatePolice;
		public int target;
		public GameObject MissionPrefab;
		public bool isEnableMission;
		public GameObject[] Actives;
		public GameObject[] Deactives;

		public Level()
		{
			myLevel = this;
		}

		public GameObject getMissionPrefab()
		{
			return MissionPrefab;
		}

		public int getTotalTarget()
		{
			return target;
		}

		public void setObjective(string obj)
		{
			objectiveOfLevel = obj;
		}

		public string getObjective()
		{
			return objectiveOfLevel;
		}

		public string getTitle()
		{
			return titleOfLevel;
		}

		public int getReward()
		{
			return rewardOfLevel;
		}

		public float getTime()
		{
			return timeToComplete;
		}

		public void EnableMission()
		{
			// Nothing changes unless isEnableMission is set. When it is set, both arrays must be
			// assigned. Deactives are handled after Actives, so an object listed in both ends up
			// inactive.
			if (isEnableMission)
			{
				for (int i = 0; i < Actives.Length; i++)
				{
					Actives[i].SetActive(true);
				}
				for (int i = 0; i < Deactives.Length; i++)
				{
					Deactives[i].SetActive(false);
				}
			}
		}
	}
}
