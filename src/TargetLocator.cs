/*
 * Turns a pointer smoothly toward a target on the horizontal plane while showing is enabled;
 * setTarget changes the target and the pointer's visibility together.
 */
using UnityEngine;

public class TargetLocator : MonoBehaviour
{


    public Transform Pointer;
    public Transform target;
    public bool canShowTarget = false;
    public Vector3 Offset;
    public float speedOfChange = 2f;


    void Start()
    {

    }

    void Update()
    {
        if (canShowTarget)
        {
            if (target != null)
            {
                Vector3 direction = (target.position - Pointer.position + Offset);
                // Dropping y keeps the pointer level, turning it only about the vertical axis.
                direction.y = 0;

                Quaternion targetRotation = Quaternion.LookRotation(direction);
                // The blend factor scales with frame time, so the turn eases in rather than
                // snapping.
                Pointer.rotation = Quaternion.Slerp(Pointer.rotation, targetRotation, Time.deltaTime * speedOfChange);
            }
        }

    }



    public void setTarget(Transform t, bool show)
    {
        target = t;
        canShowTarget = show;
        Pointer.gameObject.SetActive(canShowTarget);

    }

}
