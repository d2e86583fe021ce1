// Engine stand-in: the builder of a merge block: its merge state.
using SpaceEngineers.Game.ModAPI.Ingame;
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_MergeBlock : MyObjectBuilder_FunctionalBlock
    {
        public MergeState State;
    }
}
