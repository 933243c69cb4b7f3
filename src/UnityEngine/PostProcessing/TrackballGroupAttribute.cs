/*
 * Marker PropertyAttribute with no data, so only its presence on a field matters.
 */
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
        public TrackballGroupAttribute() {}
    }
}
