// Engine stand-in: the ids of the grid storage terminal's texts.
using VRage.Utils;

namespace Sandbox.Game.Localization
{
    public static partial class MySpaceTexts
    {
        public static readonly MyStringId ServicesTerminal_GridStorage_PrecisionMode = MyStringId.GetOrCompute("ServicesTerminal_GridStorage_PrecisionMode");
        public static readonly MyStringId ServicesTerminal_GridStorage_PrecisionModeTooltip = MyStringId.GetOrCompute("ServicesTerminal_GridStorage_PrecisionModeTooltip");
        public static readonly MyStringId ServicesTerminal_GridStorage_ShowPivot = MyStringId.GetOrCompute("ServicesTerminal_GridStorage_ShowPivot");
        public static readonly MyStringId ServicesTerminal_GridStorage_ShowPivotTooltip = MyStringId.GetOrCompute("ServicesTerminal_GridStorage_ShowPivotTooltip");
        public static readonly MyStringId BlockPropertyTitle_ProjectionOffsetX = MyStringId.GetOrCompute("BlockPropertyTitle_ProjectionOffsetX");
        public static readonly MyStringId BlockPropertyTitle_ProjectionOffsetY = MyStringId.GetOrCompute("BlockPropertyTitle_ProjectionOffsetY");
        public static readonly MyStringId BlockPropertyTitle_ProjectionOffsetZ = MyStringId.GetOrCompute("BlockPropertyTitle_ProjectionOffsetZ");
    }
}
