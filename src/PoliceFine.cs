using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The police threat badge on the gameplay HUD.
/// </summary>
public class PoliceFine : MonoBehaviour
{
    public Text ThreatTxt;

    public void setThreatLevel(int level)
    {
        ThreatTxt.text = level.ToString();
    }
}
