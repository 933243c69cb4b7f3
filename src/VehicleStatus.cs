/*
 * Sets who controls a vehicle (empty and off, empty and on, AI, player or police) and a lane
 * position numbered from 1.
 */
using UnityEngine;
using UnityEngine.AI;

public enum VehicleStatus { EmptyOff, EmptyOn, AI, Player, PoliceCar }
public enum WayMove { Center = 1, Right = 2, Left = 3 }
