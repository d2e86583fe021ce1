/*
 * Definition builder for the character aim assist component, holding five float settings, each
 * with a default initializer that stands when the value is missing from the loaded data.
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
    public class MyObjectBuilder_CharacterAimAssistComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoMember(1)]
        public float AimAssistDistance = 50;

        /// <summary>
        /// With the defaults, the enabled multiplier is 0.33 while the disabled one is 1.0.
        /// </summary>
        [ProtoMember(2)]
        public float SensitivityMultiplierEnabled = 0.33f;

        [ProtoMember(3)]
        public float SensitivityMultiplierDisabled = 1.0f;

        [ProtoMember(4)]
        public float CapsuleHeight = 1.1f;

        [ProtoMember(5)]
        public float CapsuleRadius = 0.75f;
    }
}
