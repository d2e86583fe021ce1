using ProtoBuf;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// Base record of the autopilots; it adds no fields to the root builder.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_AutopilotBase : MyObjectBuilder_Base
    {
    }
}
