/*
 * Stores a survival buff's saved level and progress as protobuf members 1 and 2, each with an
 * accessor class that gets or sets that field on a passed instance.
 */
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
	public partial class MyObjectBuilder_SurvivalBuffBase : MyObjectBuilder_ComponentBase
	{
		[ProtoMember(1)]
		public int Level;

		[ProtoMember(2)]
		public float CurrentProgression;

		/// <summary>
		/// Writes and reads Level directly, with no bounds check, so any int value passes through.
		/// </summary>
		public class gvr : IMemberAccessor<MyObjectBuilder_SurvivalBuffBase, int>
		{
			public void Set(ref MyObjectBuilder_SurvivalBuffBase owner, in int value) => owner.Level = value;

			public void Get(ref MyObjectBuilder_SurvivalBuffBase owner, out int value) => value = owner.Level;
		}

		public class gvs : IMemberAccessor<MyObjectBuilder_SurvivalBuffBase, float>
		{
			public void Set(ref MyObjectBuilder_SurvivalBuffBase owner, in float value) => owner.CurrentProgression = value;

			public void Get(ref MyObjectBuilder_SurvivalBuffBase owner, out float value) => value = owner.CurrentProgression;
		}
	}
}
