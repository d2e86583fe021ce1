#region Using

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using VRage.Utils;

#endregion

// ReSharper disable once CheckNamespace
namespace Sandbox.Common.ObjectBuilders
{
	/// <summary>
	/// Invoked when gas tank is filled
	/// </summary>
	[ProtoContract]
	[SuppressMessage("Microsoft.Design", "CA0000:TypesMustBeOutsideNamespaces")]
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	public class MyObjectBuilder_EventGasTankFilled : MyObjectBuilder_ComponentBase
	{
	}
}
