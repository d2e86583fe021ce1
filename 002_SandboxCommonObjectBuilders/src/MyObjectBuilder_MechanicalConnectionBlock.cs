using ProtoBuf;
using VRage;
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// Base record of blocks that hold a top part, such as pistons. The nested accessors are the
    /// bases that the derived records rebind to their own type.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_MechanicalConnectionBlock : MyObjectBuilder_FunctionalBlock
    {
        public class dqi : IMemberAccessor<MyObjectBuilder_MechanicalConnectionBlock, MyPositionAndOrientation?> { }
        public class dqj : IMemberAccessor<MyObjectBuilder_MechanicalConnectionBlock, float> { }
        public class dqk : IMemberAccessor<MyObjectBuilder_MechanicalConnectionBlock, bool> { }
        public class dql : IMemberAccessor<MyObjectBuilder_MechanicalConnectionBlock, long?> { }
        public class dqm : IMemberAccessor<MyObjectBuilder_MechanicalConnectionBlock, bool> { }
        public class dqn : IMemberAccessor<MyObjectBuilder_MechanicalConnectionBlock, bool> { }
        public class dqo : IMemberAccessor<MyObjectBuilder_MechanicalConnectionBlock, float?> { }
    }
}
