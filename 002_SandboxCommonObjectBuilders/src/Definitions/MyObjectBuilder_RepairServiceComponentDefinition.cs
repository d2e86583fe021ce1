/*
 * Definition builder for the repair service component: a base cost per block, a list of
 * non-repairable block ids and a min/max friendly reputation discount pair.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilder;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_RepairServiceComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoMember(2)]
        public int BaseCostPerBlock = 100;

        /// <summary>
        /// Has no initializer, so it is null when the data carries no list.
        /// </summary>
        [ProtoMember(1)]
        public MySerializableList<SerializableDefinitionId> NonRepairableBlocks;

        /// <summary>
        /// Defaults to 0, so the default discount range runs from 0 up to the 0.1 max.
        /// </summary>
        [ProtoMember(3)]
        public float FriendlyReputationDiscountMin;

        [ProtoMember(4)]
        public float FriendlyReputationDiscountMax = 0.1f;
    }
}
