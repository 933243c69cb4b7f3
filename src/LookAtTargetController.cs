/*
 * Turns this object to face Target after other updates have run. With smooth set, it slerps by
 * Time.deltaTime * damping toward facing; otherwise it snaps with LookAt. Nothing happens while
 * Target is null.
 */
using UnityEngine;

/// <summary>
/// Camera Follow Controller
/// 相机控制
/// </summary>
public class LookAtTargetController : MonoBehaviour
{
    public Transform Target;
    public bool smooth = true;
    public float damping = 6.0f;

    void Start()
    {
    }

    void LateUpdate()
    {
        if (Target != null)
        {
            if (smooth)
            {
                Quaternion rotation = Quaternion.LookRotation(Target.position - transform.position);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
            }
            else
            {
                transform.LookAt(Target);
            }
        }
    }
}
