/*
 * Empty serializable definition builder for the grids storage entity component; it adds no fields
 * to its base.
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
    public class MyObjectBuilder_GridsStorageEntityComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
    }
}
