/*
 * Declares an empty protobuf-contract struct whose nested activator hands out its default value
 * through both the untyped and typed activator interfaces.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage;
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Serialization;
using static VRage.Game.MyModelDummy;
namespace Sandbox.Common.ObjectBuilders.Definitions
{
	/// <summary>
	/// The attribute points XML serialization at the named pregenerated serializer assembly.
	/// </summary>
	[ProtoContract, XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	public struct MyObjectBuilder_GasGeneratorResourceInfo
	{
		private class ResourceInfoActivator : IActivator, IActivator<MyObjectBuilder_GasGeneratorResourceInfo>
		{
			object IActivator.CreateInstance()
			{
				// The untyped path returns the default struct boxed as object.
				return default(MyObjectBuilder_GasGeneratorResourceInfo);
			}

			MyObjectBuilder_GasGeneratorResourceInfo IActivator<MyObjectBuilder_GasGeneratorResourceInfo>.CreateInstance()
			{
				return default(MyObjectBuilder_GasGeneratorResourceInfo);
			}
		}
	}
}
