using UnityEngine;
/// <summary>
/// UI Game Controller
/// </summary>
public class UIGameController : MonoBehaviour
{

    //show UI Control
    public GameObject RestartButton;
    public GameObject InfoButton;
    public GameObject InfoPanel;
    public static UIGameController runtime;

    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
        ShowInfo();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void ShowInfoPanel(bool isShow)
    {
    }

    public void ShowInfo()
    {
        ShowInfoPanel(true);
    }

    public void HideInfo()
    {
        ShowInfoPanel(false);
    }

    public void RestartGame()
    {
        // Loads the scene named "Main" by name; it must be listed in the build settings.
        Application.LoadLevel("Main");
    }


}
