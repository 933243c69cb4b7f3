/*
 * Declares three input modes (buttons, joystick, tilt) and a flags enum of movement axes, where
 * Both (3) is Horizontal | Vertical.
 */
using UnityEngine;
using Assets.Heli.Utils;
using Lanbevel.Core;

namespace AltaLia
{
    public enum ControlMode { buttons = 1, joystick = 2, tilt = 3 }

    [System.Flags]
    public enum ControlMovementDirection { Horizontal = 1, Vertical = 2, Both = 3 }
}
