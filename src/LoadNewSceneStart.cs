using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LoadNewSceneStart : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GamePlay()
    {
        // Every start from the menu resets the mission number to 0 before loading Gameplay.
        CustomGameManager.currentMissionNumber = 0;
        SceneManager.LoadScene("Gameplay");
    }
}
