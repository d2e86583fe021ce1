/*
 * Saved session state for contract risk: one dictionary from long keys to lists of longs, named
 * SpawnedDrones.
 */
using ProtoBuf;
using Sandbox.Common.ObjectBuilders.Definitions;
using System.ComponentModel;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilder;
using VRage.ObjectBuilders;
using VRage.Serialization;

namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ContractRisk : MyObjectBuilder_SessionComponent
    {
        /// <summary>
        /// Null by default, matching DefaultValue(null), so absent data loads as null rather than
        /// an empty dictionary.
        /// </summary>
        [ProtoMember(1)]
        [DefaultValue(null)]
        public SerializableDictionary<long, MySerializableList<long>> SpawnedDrones;
    }
}
