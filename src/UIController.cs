/*
 * Opens alert boxes and scene-loading overlays under the main canvas.
 */
using UnityEngine;
using Zalrotro;

public class UIController : MonoBehaviour
{


    public GameObject AlertBoxPrefab;
    public GameObject MainCanvas;

    public GameObject _LoadingPrefab;

	

    public void setAlert(string title, string desc, string btnMsg,string act)
    {
        // Setup is called on the AlertBox of the prefab reference itself; no instance is created
        // here.
        AlertBox _box = AlertBoxPrefab.GetComponent<AlertBox>();
        _box.Setup(title, desc, btnMsg, act);
    }

    public void OpenScene(string SceneName)
    {
        GameObject g = Instantiate(_LoadingPrefab);
        g.GetComponent<Loading>().LoadScene(SceneName);
        // Passing false keeps the prefab's local layout under the canvas.
        g.transform.SetParent(MainCanvas.transform, false);
    }

}
