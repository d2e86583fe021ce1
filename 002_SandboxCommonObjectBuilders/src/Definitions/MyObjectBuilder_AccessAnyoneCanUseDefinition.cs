/*
 * Empty serializable definition builder for the anyone-can-use access component; it adds no fields
 * to MyObjectBuilder_ComponentDefinitionBase.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;


namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_AccessAnyoneCanUseDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
    }
}
