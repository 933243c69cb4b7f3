/*
 * Enumerates three input devices, numbered 0 to 2: mouse and keyboard, joystick and mobile.
 */
using UnityEngine;

namespace Invector.CharacterController
{
    [HideInInspector]
    public enum InputDevice
    {
        MouseKeyboard = 0,
        Joystick = 1,
        Mobile = 2
    }
}
