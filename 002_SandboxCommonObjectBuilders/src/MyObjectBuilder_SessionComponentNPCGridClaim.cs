namespace Sandbox.Common.ObjectBuilders
{
  using ProtoBuf;
  using System.Xml.Serialization;
  using VRage.Game;
  using VRage.ObjectBuilders;
  using VRage.Serialization;

  /// <summary>
  /// The claim countdowns of NPC grids: grid entity id to frames elapsed, null while not started.
  /// </summary>
  [ProtoContract]
  [MyObjectBuilderDefinition(null, null)]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_SessionComponentNPCGridClaim : MyObjectBuilder_SessionComponent
  {
    [ProtoMember(1)]
    public SerializableDictionary<long, int?> NPCGrids;
  }
}
