using ProtoBuf;
using System.Xml.Serialization;
using VRage;
using VRage.Network;
using VRage.Serialization;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
	/// <summary>
	/// A growth stage: the completion range it covers and its model, under both XML
	/// and protobuf.
	/// </summary>
	[XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
	[ProtoContract]
	public class GrowthStage
	{
		[ProtoMember(1)] public float MinCompletionPercentage;
		[ProtoMember(2)] public float MaxCompletionPercentage;
		[ProtoMember(3)] public string ModelPath;

		/// <summary>
		/// The private activator makes each empty stage through its two interface methods.
		/// </summary>
		private class Sandbox_Common_ObjectBuilders_Definitions_GrowthStage_003C_003EActor : IActivator, IActivator<GrowthStage>
		{
			public Sandbox_Common_ObjectBuilders_Definitions_GrowthStage_003C_003EActor()
			{
			}

			/// <summary>
			/// Each call returns a new stage. No instance is cached.
			/// </summary>
			object IActivator.CreateInstance()
			{
				return new GrowthStage();
			}

			GrowthStage IActivator<GrowthStage>.CreateInstance()
			{
				return new GrowthStage();
			}
		}
	}
}
