#region Using

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using VRage.Utils;

#endregion

// ReSharper disable once CheckNamespace
namespace Sandbox.Common.ObjectBuilders
{
	/// <summary>
	/// Invoked on battery when power output changes and docked conveyor system has changed
	/// </summary>
	[ProtoContract]
	[MyObjectBuilderDefinition(null, null)]
	[SuppressMessage("Microsoft.Design", "CA0000:TypesMustBeOutsideNamespaces")]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	public class MyObjectBuilder_EventPowerOutput : MyObjectBuilder_ComponentBase
	{
	}
}
