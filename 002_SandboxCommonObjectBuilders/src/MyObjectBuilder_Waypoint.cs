/*
 * Saved state of a waypoint entity: a path string plus visibility and freeze flags on top of the
 * base entity data.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage;
using VRage.ObjectBuilders;
using VRage.Game.ObjectBuilders;
using VRage.Game;
using VRage.Game.ModAPI;
using VRage.Utils;
using System.ComponentModel;
using VRage.Network;

namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_Waypoint : MyObjectBuilder_EntityBase
    {
        [ProtoMember(5)]
        public string Path = "";

        /// <summary>
        /// DefaultValue matches the initializer, so XmlSerializer leaves Visible and Freeze out of
        /// the XML while they keep their defaults.
        /// </summary>
        [ProtoMember(10), DefaultValue(true)]
        public bool Visible = true;

        [ProtoMember(15), DefaultValue(false)]
        public bool Freeze = false;
    }
}
