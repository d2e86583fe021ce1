// Engine stand-in: the emissive colours of block states by preset; no presets are loaded offline.
using VRage.Utils;
using VRageMath;

namespace VRage.Game.Graphics
{
    public static partial class MyEmissiveColorPresets
    {
        public static bool LoadPresetState(MyStringHash presetId, MyStringHash stateId, out MyEmissiveColorStateResult result)
        {
            result = default;
            return false;
        }
    }

    public partial struct MyEmissiveColorStateResult
    {
        public Color EmissiveColor;
    }
}
