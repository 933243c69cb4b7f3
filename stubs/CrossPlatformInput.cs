// Stand-in for the Standard Assets' cross-platform input (not available here): virtual axes by name.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string name) { float v; axes.TryGetValue(name, out v); return v; }
        public static void SetAxis(string name, float value) { axes[name] = value; }
    }
}
