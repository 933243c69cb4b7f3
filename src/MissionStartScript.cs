using UnityEngine;

/// <summary>
/// Keeps the Girls reference; SitGirls is reset to false in Start.
/// </summary>
public class MissionStartScript : MonoBehaviour
{
    public GameObject Girls;
    bool SitGirls;
    void Start()
    {
        SitGirls = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

   
}
