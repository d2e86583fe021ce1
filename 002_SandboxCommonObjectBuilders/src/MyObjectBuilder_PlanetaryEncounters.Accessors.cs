/*
 * Supplies member accessors and an activator for a session-component object builder. Most
 * accessors reuse nested types of MyObjectBuilder_Base. DefinitionAccessor instead reuses a type
 * from MyObjectBuilder_SessionComponent.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders
{
  [ProtoContract]
  [MyObjectBuilderDefinition(null, null)]
  [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
  public partial class MyObjectBuilder_PlanetaryEncounters : MyObjectBuilder_SessionComponent
  {
    protected class IdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_PlanetaryEncounters, MyStringHash>
    {
    }

    protected class BaseNameAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_PlanetaryEncounters, string>
    {
    }

    /// <summary>
    /// The value is a nullable SerializableDefinitionId?, so a missing definition reads as null.
    /// </summary>
    protected class DefinitionAccessor : MyObjectBuilder_SessionComponent.__nd4cac6e674751d2b8a34f293, IMemberAccessor<MyObjectBuilder_PlanetaryEncounters, SerializableDefinitionId?>
    {
    }

    protected class TypeIdAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_PlanetaryEncounters, MyStringHash>
    {
    }

    protected class SubtypeNameAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_PlanetaryEncounters, string>
    {
    }

    /// <summary>
    /// Each CreateInstance call returns a new, blank builder, and the caller fills it in.
    /// </summary>
    private class PlanetaryEncountersActor : IActivator, IActivator<MyObjectBuilder_PlanetaryEncounters>
    {
      object IActivator.CreateInstance()
      {
        return new MyObjectBuilder_PlanetaryEncounters();
      }

      MyObjectBuilder_PlanetaryEncounters IActivator<MyObjectBuilder_PlanetaryEncounters>.CreateInstance()
      {
        return new MyObjectBuilder_PlanetaryEncounters();
      }
    }
  }
}
