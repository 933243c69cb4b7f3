/*
 * Names eight pressed-key actions: speed up and down, forward and back, left and right, and turn
 * left and right.
 */
using UnityEngine;

public enum PressedKeyCode { SpeedUpPressed, SpeedDownPressed, ForwardPressed, BackPressed, LeftPressed, RightPressed, TurnLeftPressed, TurnRightPressed }
