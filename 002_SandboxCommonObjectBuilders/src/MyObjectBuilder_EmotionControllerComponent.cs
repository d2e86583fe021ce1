using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// The selected LCDs and emotion of the controller; with UseProtoMembersOnly false, binary serialization may still
    /// pick up public members inherited from the component base.
    /// </summary>
    [MyObjectBuilderDefinitionAttribute(null, null)]
    [ProtoContract(UseProtoMembersOnly = false)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_EmotionControllerComponent : MyObjectBuilder_ComponentBase
    {
        [ProtoMember(1)]
        public System.Collections.Generic.List<long> SelectedLCDsIds = new System.Collections.Generic.List<long>();

        [ProtoMember(2)]
        public string SelectedEmotionSubtype;

    }
}
