/*
 * Saved settings of a radio antenna block, stored on top of the functional block builder's fields:
 * broadcast radius, visibility switches, an AttachedPB id and HUD text.
 */
using System;
using System.Xml.Serialization;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRage.ObjectBuilders.Definitions.Equipment;
using VRage.ObjectBuilders.ComponentSystem;
using ProtoBuf;
using VRage.Definitions.ComponentSystem;
using VRage.ObjectBuilders.Definitions;
using VRage.Game;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition, XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_RadioAntenna : MyObjectBuilder_FunctionalBlock
    {
        [ProtoMember(1)]
        public float BroadcastRadius;

        /// <summary>
        /// A newly constructed builder has broadcasting on.
        /// </summary>
        [ProtoMember(7)]
        public bool EnableBroadcasting = true;

        /// <summary>
        /// Protobuf matches fields by number, not by declaration order, so this stays field 4
        /// although it is declared after field 7.
        /// </summary>
        [ProtoMember(4)]
        public bool ShowShipName;

        [ProtoMember(10)]
        public long AttachedPB;

        [ProtoMember(13)]
        public bool IgnoreAllied;

        /// <summary>
        /// Defaults to true, while IgnoreAllied defaults to false.
        /// </summary>
        [ProtoMember(16)]
        public bool IgnoreOther = true;

        /// <summary>
        /// Optional on the wire, and initialized to an empty string rather than null.
        /// </summary>
        [ProtoMember(19, IsRequired = false)]
        public String HudText = "";
    }
}
