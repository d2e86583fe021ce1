/*
 * Per-instance saved state of the grids storage entity component: a Vector3I pivot and two flags,
 * precision mode and pivot display, under protobuf tags 1, 4 and 7.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_GridsStorageEntityComponent : MyObjectBuilder_ComponentBase
    {
        [ProtoMember(1)]
        public Vector3I Pivot;
        [ProtoMember(4)]
        public bool PrecisionMode;
        [ProtoMember(7)]
        public bool ShowPivot;
    }
}
