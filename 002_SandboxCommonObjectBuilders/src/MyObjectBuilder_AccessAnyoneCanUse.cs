/*
 * Per-instance saved state of the anyone-can-use access component: a single flag, false unless the
 * data sets it.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;


namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_AccessAnyoneCanUse : MyObjectBuilder_ComponentBase
    {
        [ProtoMember(1)]
        public bool AnyoneCanUse;
    }
}
