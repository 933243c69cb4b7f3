/*
 * PropertyAttribute that stores one method name as a string for the marked field.
 */
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public sealed class TrackballAttribute : PropertyAttribute
    {
        public readonly string method;
        public TrackballAttribute(string method) { this.method = method; }
    }
}
