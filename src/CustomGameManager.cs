/*
 * Runs one gameplay scene: at load it keeps only the selected hero active, reads the mission index
 * from saved prefs, moves the hero to that mission's spawn point and enables that mission's
 * objects. Update turns keyboard shortcuts into the same actions as the UI buttons and drives
 * flight, where gravity is lowered and the hero can climb while a lift flag is held. Kills
 * reported through GangsterKilled count toward a per-mission target, and reaching it shows
 * completion after a delay and adds cash to the saved total. Pause, restart, home and next-mission
 * actions set the time scale or load scenes.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zalrotro;

public class CustomGameManager : MonoBehaviour
{
    public static CustomGameManager Instance;
    public GameObject Player;
    public GameObject[] MissionObjects;
    public GameObject[] MissionStartObject;
    public Transform[] SpawnPoint;
    public GameObject ShowHidePanel;
    public GameObject MissionHandlerPanel;
    public GameObject PausePanel;
    public GameObject CongratulationScreen;
    public GameObject MissionFailedPanel;
    public String[] LevelObjectives;
    public int[] MissionCash;
    public float[] MissionTime;
    public Text MissionReward;
    public Text TotalCoins;

    public GameObject[] Players;

    public Button FlyButton, UpButton, HulkKickButton, HulkJumpAttack;

    private Animator PlayerAnimator;
    private int killed;
    private bool called;
    /// <summary>
    /// Mission index from 0 to 8, used to index SpawnPoint, MissionObjects, MissionStartObject and
    /// MissionCash.
    /// </summary>
    public static int currentMissionNumber;
    [HideInInspector]
    public AudioSource SoundManagerCustom;


    void Awake()
    {
        // Only non-selected heroes are turned off here; the selected one is enabled further down,
        // after it has been moved to its spawn point.
        for (int i = 0; i < Players.Length; i++)
        {
            if (i != PlayerSelection.currentIndex)
            {
                Players[i].SetActive(false);
            }
        }

        // A saved mission above 8 is replaced by a random one and saved back, because Random.Range
        // with ints leaves out the upper bound and so gives 0 to 8. For example, finishing mission
        // 8 stores 9, and the next load rewrites it to a random value such as 4.
        if(PlayerPrefs.GetInt("CurrentMission") > 8)
        {
            PlayerPrefs.SetInt("CurrentMission", UnityEngine.Random.Range(0,9));
            currentMissionNumber = PlayerPrefs.GetInt("CurrentMission");
        }
        else
        currentMissionNumber = PlayerPrefs.GetInt("CurrentMission");

        if(currentMissionNumber > 8 )

        currentMissionNumber = UnityEngine.Random.Range(0,9);
        
        Players[PlayerSelection.currentIndex].transform.position = SpawnPoint[currentMissionNumber].transform.position;
        Players[PlayerSelection.currentIndex].SetActive(true);

        // Instance is set only while it is still null.
        if (Instance == null)
        {
            Instance = this;
        }
    }
    void Start()
    {
        called = false;
        // Gravity outlasts a scene load, and flight starts off in each scene, so it starts normal.
        Physics.gravity = new Vector3(0, -9.8f, 0);
        MissionObjects[currentMissionNumber].SetActive(true);

        TotalCoins.text = "$" + PlayerPrefs.GetInt("TotalCash");

        Player = Players[PlayerSelection.currentIndex];
        PlayerAnimator = Player.GetComponent<Animator>();
        SoundManagerCustom = Player.GetComponent<AudioSource>();
        // A saved PlayMusics of 0 mutes the hero's AudioSource; any other value unmutes it.
        if(PlayerPrefs.GetInt("PlayMusics") == 0)
        {
            SoundManagerCustom.mute = true;
        }
        else
        {
            SoundManagerCustom.mute = false;
        }

        
        // The hero at index 3 gets the kick and jump-attack buttons instead of the fly button.
        if(PlayerSelection.currentIndex != 3){

            FlyButton.gameObject.SetActive(true);
            HulkKickButton.gameObject.SetActive(false);
            HulkJumpAttack.gameObject.SetActive(false);
        }
        else
        {
            FlyButton.gameObject.SetActive(false);
            HulkKickButton.gameObject.SetActive(true);
            HulkJumpAttack.gameObject.SetActive(true);
        }
        Zalrotro.IntegrationManager.Instance.HideBannerForcefully();
        Zalrotro.IntegrationManager.Instance.UpdateAnalytics("GamePlay");


    }

    // Update is called once per frame

    [HideInInspector]
    public bool flyVar;
    /// <summary>
    /// F, K and P do the same as the fly, kick and jump-attack buttons.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            FlyFunction();
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
            PlayerAnimator.Play("PlayerKick");
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
            PlayerAnimator.Play("jumpattack");
        }

        // While GoUp is set and y is below 40, the hero rises 0.1 each frame, so the climb rate
        // depends on frame rate: at 60 frames per second it is about 6 units per second. The
        // camera object is shown only while this climb runs and is hidden on every other frame.
        if (GoUp && Player.transform.position.y < 40)
        {
            Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y + 0.1f, Player.transform.position.z);
            if(camera != null)
            {
                camera.SetActive(true);
            }
        }
        else
        {
            if (camera != null)
            {
                camera.SetActive(false);
            }
        }

        // Holding U sets GoUp on each frame and releasing it clears GoUp; Up ignores the request
        // unless flight is on.
        if (Input.GetKey(KeyCode.U))
        {
            Up(true);
        }
        if (Input.GetKeyUp(KeyCode.U))
        {
            Up(false);
        }

        // Right after flight starts, the hero is lifted 0.005 per frame while its y is below -8.
        // The lift stops as soon as either condition fails.
        if (flyVar && goUpfirst)
        {
            if (Player.transform.position.y < -8)
                Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y + 0.005f, Player.transform.position.z);
            else
                goUpfirst = false;
        }
        else
            goUpfirst = false;





    }

    /// <summary>
    /// Each call flips flight. Turning it on arms the first lift, shows the up button and sets
    /// gravity to -0.05, so the hero sinks very slowly; turning it off brings back normal gravity.
    /// </summary>
    public void FlyFunction()
    {
        flyVar = !flyVar;
        goUpfirst = flyVar;
        UpButton.gameObject.SetActive(flyVar);
        PlayerAnimator.SetBool("fly", flyVar);
        if (flyVar)
        {
            Physics.gravity = new Vector3(0, -0.05f, 0);
        }
        else
        {
            Physics.gravity = new Vector3(0, -9.8f, 0);
        }
    }

    private bool GoUp;
    public GameObject camera;
    public Transform cameraParent;
    private bool goUpfirst;

    /// <summary>
    /// GoUp can only become true while flyVar is set.
    /// </summary>
    public void Up(bool up)
    {
        if (flyVar)
        {
            GoUp = up;
        }
        else
        {
            GoUp = false;
        }

    }

    public void HulkKick()
    {
        PlayerAnimator.Play("PlayerKick");
    }
    public void HulkJumpAttackFunction()
    {
        PlayerAnimator.Play("jumpattack");
    }

    /// <summary>
    /// Each call schedules the failure panel 3 seconds later, so repeated calls schedule it again.
    /// </summary>
    public void GameOverFunction()
    {
        Invoke("ShowGameOverPanel",3);
    }

    void ShowGameOverPanel()
    {
        MissionFailedPanel.SetActive(true);
        // The called flag lets the failure report and analytics run once per scene, even if the
        // panel is shown more than once.
        if (!called)
        {
            called = true;
            IntegrationManager.Instance.OnGameFailed();
            IntegrationManager.Instance.UpdateAnalytics("MissionFailed");
        }
        
    }

    public void NextMission()
    {
        // Raises the saved mission by one and reloads Gameplay; Awake then turns any value above 8
        // into a random mission.
        PlayerPrefs.SetInt("CurrentMission",PlayerPrefs.GetInt("CurrentMission") + 1);
        SceneManager.LoadScene("Gameplay");
    }

    public void Decline()
    {
        SceneManager.LoadScene("MainMenuBlockot");
    }

    /// <summary>
    /// Kills are counted from scene load, and completion is scheduled only when the count equals
    /// the mission's target, so later kills do not schedule it again. For example, mission 2
    /// completes on the sixth kill and mission 4 on the third.
    /// </summary>
    public void GangsterKilled()
    {
        killed++;
        switch (currentMissionNumber)
        {
            case 0:
                if(killed == 4)
                {
                    Invoke("MissionCompletedFunction",3);
                }
                break;
            case 1:
                if(killed == 5)
                {
                    Invoke("MissionCompletedFunction",3);
                }
                break;
            case 2:
                if(killed == 6)
                {
                    Invoke("MissionCompletedFunction",3);
                }
                break;
            case 3:
                if(killed == 5)
                {
                    Invoke("MissionCompletedFunction",3);
                }
                break;
            case 4:
                if(killed == 3)
                {
                    Invoke("MissionCompletedFunction",3);
                }
                break;
            case 5:
                if(killed == 6)
                {
                    Invoke("MissionCompletedFunction",3);
                }
                break;
            case 6:
                if(killed == 5)
                {
                    Invoke("MissionCompletedFunction",3);
                }
                break;
            case 7:
                if(killed == 5)
                {
                    Invoke("MissionCompletedFunction",3);
                }
                break;
            case 8:
                if(killed == 5)
                {
                    Invoke("MissionCompletedFunction",3);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Starts the chosen mission by enabling its start object and closing the mission briefing
    /// panel.
    /// </summary>
    public void AcceptButton()
    {
        MissionStartObject[currentMissionNumber].SetActive(true);
        MissionHandlerPanel.SetActive(false);
    }

    /// <summary>
    /// Shows the mission's reward and adds it to the saved TotalCash.
    /// </summary>
    public void MissionCompletedFunction()
    {
        CongratulationScreen.SetActive(true);
        MissionReward.text = "$" + (MissionCash[currentMissionNumber]).ToString();
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + MissionCash[currentMissionNumber]);
        IntegrationManager.Instance.OnGameCompleted();
    }

    public void Pause()
    {
        // A time scale of 0 also holds back pending Invoke calls, such as a scheduled completion
        // or failure panel, until play resumes.
        Time.timeScale = 0;
        IntegrationManager.Instance.OnGamePause();
        PausePanel.SetActive(true);
    }

    public void Resume()
    {
        Time.timeScale = 1;
        PausePanel.SetActive(false);
    }
    public void Restart()
    {
        // Time.timeScale stays the same across scene loads, so it is reset to 1 before loading, in
        // case the game was paused.
        Time.timeScale = 1;
        SceneManager.LoadScene("Gameplay");
    }

    public void HOme()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenuBlockot");
    }
}
