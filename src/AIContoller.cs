using UnityEngine;

/// <summary>
/// Keeps count of the traffic vehicles in the city.
/// </summary>
public class AIContoller : MonoBehaviour
{
    public static AIContoller manager;
    public int currentVehicles;

    void Awake()
    {
        manager = this;
    }
}
