/*
 * Saved state of a random movement subpart component, storing only the subpart's name.
 */
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using VRage.Serialization;
using ProtoBuf;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition, XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_RandomMovementSubpartComponent : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        [ProtoMember(5)]
        public string SubpartName = "";
    }
}
