using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// Base record of the wheel top part; it adds no fields to the attachable top block.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_MotorRotor : MyObjectBuilder_AttachableTopBlockBase
    {
    }
}
