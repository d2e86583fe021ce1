namespace Sandbox.Common.ObjectBuilders
{
  using System.Xml.Serialization;
  using ProtoBuf;
  using VRage;
  using VRage.ObjectBuilders;
  using Sandbox.Definitions;
  using VRage.Game;
  using VRage.Game.ObjectBuilders.ComponentSystem;

  /// <summary>
  /// Saves the encounter's id, whether its GPS was created and its spawn group, beside what comes from
  /// MyObjectBuilder_ComponentBase. The ProtoContract marks it for protobuf-net serialization
  /// alongside XML.
  /// </summary>
  [ProtoContract]
  [MyObjectBuilderDefinition(null, null)]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_GlobalEncounterComponent : MyObjectBuilder_ComponentBase
  {
    [ProtoMember(1)]
    public long EncounterId;

    [ProtoMember(3)]
    public bool GpsCreated;

    [ProtoMember(5)]
    public string SpawnGroupName;
  }
}
