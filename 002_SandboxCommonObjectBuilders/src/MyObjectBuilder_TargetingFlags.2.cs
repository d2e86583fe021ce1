/*
 * Defines a targeting flags object builder that adds no members to MyObjectBuilder_Base, so its
 * serialized form holds only inherited data.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_TargetingFlags : MyObjectBuilder_Base
    {
    }
}
