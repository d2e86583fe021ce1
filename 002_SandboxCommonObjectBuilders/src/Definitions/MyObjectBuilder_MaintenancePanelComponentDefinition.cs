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
    public class MyObjectBuilder_MaintenancePanelComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoMember(1)] public bool IsRotation;
        [ProtoMember(2)] public int OpenDirection = 2;
        [ProtoMember(3)] public int UseobjectOpenDirection = -1;
        [ProtoMember(4)] public float SpinUpSpeed = 0.5f;
        [ProtoMember(5)] public float MinPosition;
        [ProtoMember(6)] public float MaxPosition = 1f;
        [ProtoMember(7)] public SerializableVector3 HingePosition;
        [ProtoMember(8)] public SerializableVector3 UseobjectHingePosition;
        [ProtoMember(9)] public string SubpartName = string.Empty;
        [ProtoMember(10)] public string DetectorName = string.Empty;
        [ProtoMember(11)] public bool DefaultOpeningDirectionRevert;
        [ProtoMember(12)] public bool RemoveExistingComponentOnNewInsert = true;
        [ProtoMember(13)] public float OpenSpeed = 1f;
        [ProtoMember(14)] public float CloseSpeed = 1f;
    }
}
