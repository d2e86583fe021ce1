/*
 * Saved settings of a radiation source component: a maximum distance, a gain and a damaged-only
 * switch.
 */
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using ProtoBuf;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition, XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_RadiationSourceEntityComponent : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// Construction defaults are 5 for distance, 4 for gain and false for the switch.
        /// </summary>
        [ProtoMember(1)]
        public float MaxDistance = 5f;

        [ProtoMember(5)]
        public float RadiationGain = 4f;

        [ProtoMember(9)]
        public bool OnlyWhenDamaged = false;
    }
}
