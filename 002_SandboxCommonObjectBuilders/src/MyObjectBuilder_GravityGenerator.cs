/*
 * Declares a serializable builder type for gravity generators that adds no fields of its own.
 */
namespace Sandbox.Common.ObjectBuilders
{
  using ProtoBuf;
  using Sandbox.Definitions;
  using System.Xml.Serialization;
  using VRage.Data;
  using VRage.Game;
  using VRage.Game.ObjectBuilders.ComponentSystem;
  using VRage.ObjectBuilders;

  /// <summary>
  /// Its saved data is exactly what MyObjectBuilder_GravityGeneratorBase and that class's bases
  /// define.
  /// </summary>
  [ProtoContract]
  [MyObjectBuilderDefinition(null, null)]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_GravityGenerator : MyObjectBuilder_GravityGeneratorBase
  {
  }
}
