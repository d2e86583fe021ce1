using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    [MyObjectBuilderDefinition(null, null)]
    public class MyObjectBuilder_EventSurfaceHeightDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoMember(1)]
        public long UniqueSelectionId;

        [ProtoMember(2)]
        public float MinimalHeight;

        [ProtoMember(3)]
        public float MaximalHeight;
    }
}
