/*
 * Adds the list of installation records to the saved state of the planetary encounters session
 * component.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders
{
    public partial class MyObjectBuilder_PlanetaryEncounters : MyObjectBuilder_SessionComponent
    {
        /// <summary>
        /// Starts empty. In XML, each element is written under the item name Installations.
        /// </summary>
        [ProtoMember(5), XmlArrayItem("Installations")]
        public List<MyInstallation> Installations = new List<MyInstallation>();
    }
}
