/*
 * Holds a single public flag, DestroyedAfterUSe, and defines no behaviour.
 */
using UnityEngine;

public class BikeComponents : MonoBehaviour
{
    public bool DestroyedAfterUSe;
}
