/*
 * Declares two empty serializable types: a component object builder that adds nothing to its base,
 * and a state class.
 */
using ProtoBuf;
using Sandbox.Common.ObjectBuilders;
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_OffensiveCombatHitAndRun : MyObjectBuilder_ComponentBase
    { }

    /// <summary>
    /// No base type or members are declared, so serializing it writes an empty object.
    /// </summary>
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class HitAndRunState
    { }
}
