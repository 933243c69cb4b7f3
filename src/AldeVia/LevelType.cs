/*
 * Lists the seven kinds of level the game can run, from killing targets to box and agent delivery.
 */
using UnityEngine;

namespace AldeVia
{
    public enum LevelType { Ultimate_Killing, Kill_Gangsters, Vehicle_Steeling_Roaming, Bike_Steeling_Roaming, Box_Delivery, Agent_PickDrop, Superman_kill }
    

}
