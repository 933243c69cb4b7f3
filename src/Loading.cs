using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading screen that UIController puts up before it loads a scene.
/// </summary>
public class Loading : MonoBehaviour
{
    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
