/*
 * Adds one flag to the partial wheel block builder, set to true by default and stored under
 * protobuf tag 1.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage;
using VRage.ObjectBuilders;
using VRage.Game.ObjectBuilders;
using VRage.Game;
using VRage.Game.ModAPI;
using VRage.Utils;
using VRage.Network;

namespace Sandbox.Common.ObjectBuilders
{
    public partial class MyObjectBuilder_Wheel : MyObjectBuilder_CubeBlock
    {
        [ProtoMember(1, IsRequired = false)]
        public bool YieldLastComponent = true;
    }
}
