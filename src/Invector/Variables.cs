/*
 * Holds small value types: the top, centre and bottom points of a box, the four corners of a clip
 * plane, and a flags enum that selects bar points.
 */
using System;
using UnityEngine;
using Invector;
using Assets.Hitter.Utils;

namespace Invector
{
    public struct BoxPoint
    {
        public Vector3 top, center, bottom;
    }

    public struct ClipPlanePoints
    {
        public Vector3 UpperLeft, UpperRight, LowerLeft, LowerRight;
    }

    [Flags]
    public enum HitBarPoints
    {
        /// <summary>
        /// Powers of two let points combine, so Top | Bottom is 5 and all three together are 7;
        /// None (0) selects no point.
        /// </summary>
        None = 0, Top = 1, Center = 2, Bottom = 4
    }
}
