/*
 * Session component definition for contract risk, holding a check interval in frames and two
 * distances, each with a matching default.
 */
using ProtoBuf;
using Sandbox.Common.ObjectBuilders.Definitions;
using System.ComponentModel;
using System.Xml.Serialization;
using VRage.Game;
using VRage.Game.ObjectBuilders.Definitions;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ContractRiskDefinition : MyObjectBuilder_SessionComponentDefinition
    {
        /// <summary>
        /// The DefaultValue attributes and initializers here must agree, because a value equal to
        /// DefaultValue may be left out when written and then comes back from the initializer on
        /// load.
        /// </summary>
        [ProtoMember(1), DefaultValue(100)]
        public int CheckIntervalFrames = 100;

        [ProtoMember(3), DefaultValue(5000f)]
        public float SpawnDistanceFromPlayer = 5000f;

        [ProtoMember(5), DefaultValue(16500f)]
        public float DespawnDistance = 16500f;
    }
}
