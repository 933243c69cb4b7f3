/*
 * Steps of the player's car entry and exit: door open, in car, seated, out, door closed.
 */
using UnityEngine;
public enum PlayerCarStatus { Idle, OpenDoor, inCar, RollDoor, Sit, OutCar, CloseDoor }
