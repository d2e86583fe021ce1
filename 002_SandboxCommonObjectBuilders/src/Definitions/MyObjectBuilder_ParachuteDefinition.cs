/*
 * Declares a parachute block definition builder that extends the functional block definition and
 * can be serialized both as XML and as a protobuf contract.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage;
using VRage.Game;
using VRage.ObjectBuilders;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    [ProtoContract]
    public class MyObjectBuilder_ParachuteDefinition : MyObjectBuilder_FunctionalBlockDefinition
    {
        /// <summary>
        /// The nested types are also protobuf contracts, so they can be serialized along with the
        /// definition.
        /// </summary>
        [ProtoContract]
        public class Opening
        {
        }

        [ProtoContract]
        public class SubpartDefinition
        {
        }
    }
}
