/*
 * Tracks the player's bike stage: idle, getting on, seated and getting off.
 */
using UnityEngine;
using ARPG.Utils;

public enum PlayerBikeStatus { Idle, GettingOn, Sit, GettingOff }
