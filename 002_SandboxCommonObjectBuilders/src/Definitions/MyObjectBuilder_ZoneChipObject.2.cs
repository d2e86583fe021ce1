/*
 * Declares an object builder type derived from MyObjectBuilder_PhysicalObject, registered for
 * ProtoBuf and XML serialization, adding no members.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders.Definitions
{

    /// <summary>
    /// With no fields of its own, every serialized value comes from the base class.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ZoneChipObject : MyObjectBuilder_PhysicalObject
    {        
    }
}
