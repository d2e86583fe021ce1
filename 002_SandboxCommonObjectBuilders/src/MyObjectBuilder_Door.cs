/*
 * Defines a door's saved state as a subclass of MyObjectBuilder_DoorBase that declares no fields
 * of its own.
 */
namespace Sandbox.Common.ObjectBuilders
{
  using ProtoBuf;
  using System.Xml.Serialization;
  using VRage;
  using Sandbox.Common.ObjectBuilders;
  using VRage.ObjectBuilders;
  using VRageMath;
  using VRage.Network;
  using VRage.Library.Collections;
  using VRage.Game;

  /// <summary>
  /// Any door data saved through this type comes from MyObjectBuilder_DoorBase and the classes
  /// above it.
  /// </summary>
  [ProtoContract]
  [MyObjectBuilderDefinition(null, null)]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public class MyObjectBuilder_Door : MyObjectBuilder_DoorBase
  {
  }
}
