using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders;

/// <summary>
/// Empty contract: a farm plot component saves only what the component base record holds, and no
/// data of its own.
/// </summary>
[ProtoContract]
[MyObjectBuilderDefinition(null, null)]
[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
public class MyObjectBuilder_FarmPlotLogic : MyObjectBuilder_ComponentBase
{
}
