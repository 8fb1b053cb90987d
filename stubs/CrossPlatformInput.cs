// Stand-in for Unity Standard Assets' CrossPlatformInputManager: not the asset, only virtual axes by
// name, which the on-screen stick sets (the start plays the stick through SetAxis).
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static void UnRegisterVirtualAxis(string name) => axes.Remove(name);
    }
}
