/*
 * Traffic states numbered 1 to 3 (go, wait and stop); no member is 0, so default(TrafficMode)
 * matches none of them.
 */
using UnityEngine;

public enum TrafficMode
{
  Go = 1,
  Wait = 2,
  Stop = 3
}
