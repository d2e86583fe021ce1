using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// A toolbar slot that runs an action of a terminal block: the block's entity id and the id of
    /// the action.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ToolbarItemTerminalBlock : MyObjectBuilder_ToolbarItem
    {
        [ProtoMember(1)]
        public long BlockEntityId;

        [ProtoMember(2)]
        public string _Action;
    }
}
