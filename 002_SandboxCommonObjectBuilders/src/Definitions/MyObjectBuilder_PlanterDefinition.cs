/*
 * Adds no fields of its own; it gives a separate serializable type, and every setting comes from
 * the functional-block base.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions;

[ProtoContract]
[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
[MyObjectBuilderDefinition(null, null)]
public class MyObjectBuilder_PlanterDefinition : MyObjectBuilder_FunctionalBlockDefinition
{
}
