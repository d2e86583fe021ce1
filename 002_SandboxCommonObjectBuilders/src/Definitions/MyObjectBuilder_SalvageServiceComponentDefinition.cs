/*
 * Definition builder for the salvage service component, holding a min/max friendly bonus pair and
 * a minimum price percentage.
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
    public class MyObjectBuilder_SalvageServiceComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        /// <summary>
        /// Defaults span 0.1 to 0.2; tags 1, 3 and 5 leave gaps that must not be reused for other
        /// fields.
        /// </summary>
        [ProtoMember(1)]
        public float MinFriendlyBonus = 0.1f;
        [ProtoMember(3)]
        public float MaxFriendlyBonus = 0.2f;
        [ProtoMember(5)]
        public float MinPricePercentage = 0.1f;
    }
}
