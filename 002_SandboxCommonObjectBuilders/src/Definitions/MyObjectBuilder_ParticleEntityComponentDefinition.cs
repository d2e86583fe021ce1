using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ParticleEntityComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoMember(1)] public string ParticleEffectName;
        [ProtoMember(2)] public string DummyName;
        [ProtoMember(3)] public bool RemoveExistingComponentOnNewInsert;
        [ProtoMember(4)] public bool ShowParticleEffectInPreview;
        [ProtoMember(5)] public bool ShowWhenBlockNotWorking;
        [ProtoMember(6)] public bool ShowWhenBlockNotFunctional;
        [ProtoMember(7)] public bool ShowWhenBlockNotPowered;
    }
}
