using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;

namespace AltaLia
{
    /// <summary>
    /// The helicopter's stick: while it is held, its drag from the press point, over MovementRange,
    /// sets the "Move Horizontal" and "Move Vertical" axes.
    /// </summary>
    public class HeliInputJoystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        public float MovementRange = 50;
        bool held;
        Vector2 pressPoint;

        public bool getHeliInput()
        {
            return held;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            held = true;
            pressPoint = eventData.position;
        }

        public void OnDrag(PointerEventData eventData)
        {
            Vector2 drag = (eventData.position - pressPoint) / MovementRange;
            CrossPlatformInputManager.SetAxis("Move Horizontal", Mathf.Clamp(drag.x, -1, 1));
            CrossPlatformInputManager.SetAxis("Move Vertical", Mathf.Clamp(drag.y, -1, 1));
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            held = false;
            CrossPlatformInputManager.SetAxis("Move Horizontal", 0);
            CrossPlatformInputManager.SetAxis("Move Vertical", 0);
        }
    }
}
