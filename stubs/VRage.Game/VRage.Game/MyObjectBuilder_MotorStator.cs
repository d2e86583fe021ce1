// Engine stand-in: the builder of a rotor or hinge stator: its angle in radians and the entity id of its attached top (none when detached).
using Sandbox.Common.ObjectBuilders;
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_MotorStator : MyObjectBuilder_MechanicalConnectionBlock
    {
        public float Angle;

        public long? TopBlockId;
    }
}
