/*
 * PropertyAttribute that stores a name and a mutable dirty flag, both readable by a property
 * drawer.
 */
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public sealed class GetSetAttribute : PropertyAttribute
    {
        public readonly string name;

        public bool dirty = false;

        public GetSetAttribute(string name)
        {
            this.name = name;
        }
    }
}
