using System.Xml.Serialization;
using ProtoBuf;
using VRage;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_RandomMovementSubpartComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoMember(1)] public string SubpartName = string.Empty;
        [ProtoMember(2)] public float Speed = 1f;
        [ProtoMember(3)] public float TurningSpeed = 0.03f;
        [ProtoMember(4)] public SerializableVector3 BBMin;
        [ProtoMember(5)] public SerializableVector3 BBMax;
        [ProtoMember(6)] public float SlowdownAmount = 0.4f;
        [ProtoMember(7)] public float SlowdownFactor = 0.98f;
        [ProtoMember(8)] public float MinDistanceToNewPointAsMaxDistanceMultiplier = 0.45f;
        [ProtoMember(9)] public float MaxElevationRad = 0.785398f;
        [ProtoMember(10)] public float MaxTimeOnOneVector = 3f;
        [ProtoMember(11)] public bool RemoveExistingComponentOnNewInsert;
    }
}
