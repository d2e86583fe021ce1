// Engine stand-in: the builder of a block's target locking (it keeps no state).
using VRage.ObjectBuilders;

namespace VRage.Game.ObjectBuilders.ComponentSystem
{
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_TargetLockingBlockComponent : MyObjectBuilder_ComponentBase
    {
    }
}
