/*
 * Declares two serializable definition builders, each marked for ProtoBuf and for XML through a
 * named pregenerated serializer assembly: a session component definition carrying one GPS color,
 * and an empty component definition.
 */
using System.Xml.Serialization;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Common.ObjectBuilders.AI;
using VRage.ObjectBuilders;
using VRage.Game;
using VRageMath;
using ProtoBuf;
using VRage;
using VRage.Game.ObjectBuilders.Definitions;
using VRage.Game.SessionComponents;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    /// <summary>
    /// Global encounters generator
    /// </summary>
    [MyObjectBuilderDefinition()]
    [ProtoContract()]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectbuilder_GlobalEncountersGeneratorDefinition : MyObjectBuilder_SessionComponentDefinition
    {
        /// <summary>
        /// Tag 1 identifies GpsColor in the ProtoBuf stream, so renumbering it stops already
        /// serialized data from mapping back to this field.
        /// </summary>
        [ProtoMember(1)]
        public ColorDefinitionRGBA GpsColor;

    }


    /// <summary>
    /// Declares no members, so it carries only what its base class defines.
    /// </summary>
    [ProtoContract()]
    [MyObjectBuilderDefinition()]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_GlobalEncounterComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {

    }
}
