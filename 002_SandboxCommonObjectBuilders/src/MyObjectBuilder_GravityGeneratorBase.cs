/*
 * Declares an empty serializable builder layer between MyObjectBuilder_FunctionalBlock and the
 * gravity generator builder.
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
  /// With no members, it saves only what MyObjectBuilder_FunctionalBlock and that class's bases
  /// define.
  /// </summary>
  [ProtoContract]
  [MyObjectBuilderDefinition(null, null)]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_GravityGeneratorBase : MyObjectBuilder_FunctionalBlock
  {
  }
}
