/*
 * Saved state of a warhead: the countdown length in milliseconds, with 10000 giving ten seconds,
 * and whether it is armed and counting down.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage;
using VRage.Serialization;
using VRage.ObjectBuilders;
using VRage.Game.ObjectBuilders;
using VRage.Game;
using VRage.Game.ModAPI;
using VRage.Utils;
using VRage.Network;

namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_Warhead : MyObjectBuilder_TerminalBlock
    {
        [ProtoMember(1)]
        public int CountdownMs = 10000;

        [ProtoMember(4)]
        public bool IsArmed;

        [ProtoMember(7)]
        public bool IsCountingDown;

        public override void SetupForProjector()
        {
            base.SetupForProjector();

            // Only the running countdown is cleared for a projected copy; the armed flag and
            // countdown length stay as saved.
            IsCountingDown = false;
        }
    }
}
