/*
 * Session-component builder for autopilot pathfinding, registered for protobuf and XML
 * serialization, with no fields of its own to save.
 */
using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;
using System.Xml.Serialization;

namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition, ProtoContract, XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_AutopilotPathfindingComponent : MyObjectBuilder_SessionComponent
    {

    }
}
