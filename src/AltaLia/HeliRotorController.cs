using UnityEngine;

namespace AltaLia
{
    /// <summary>
    /// Spins a rotor about its own axis at RotarSpeed degrees per second.
    /// </summary>
    public class HeliRotorController : MonoBehaviour
    {
        public float RotarSpeed;

        void Update()
        {
            transform.Rotate(0, RotarSpeed * Time.deltaTime, 0);
        }
    }
}
