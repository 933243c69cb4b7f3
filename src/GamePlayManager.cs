using UnityEngine;

/// <summary>
/// GamePlayManager class
/// </summary>
public class GamePlayManager : MonoBehaviour
{
   
}
