namespace Sandbox.Common.ObjectBuilders
{
  using ProtoBuf;
  using Sandbox.Definitions;
  using System.Xml.Serialization;
  using VRage.Game;
  using VRage.ObjectBuilders;

  /// <summary>
  /// Adds the encounters' removal timers (by encounter id) to what MyObjectBuilder_SessionComponent defines, written
  /// through protobuf-net and XML.
  /// </summary>
  [ProtoContract]
  [MyObjectBuilderDefinition(null, null)]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_GlobalEncounters : MyObjectBuilder_SessionComponent
  {
    [ProtoMember(1)]
    public VRage.Serialization.SerializableDictionary<long, int> Timers;
  }
}
