using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
	[ProtoContract]
	[MyObjectBuilderDefinition]
	public class MyObjectBuilder_SurvivalBuffBase : MyObjectBuilder_ComponentBase
	{
		/// <summary>
		/// Level and CurrentProgression are written under tags 1 and 2, so saved data depends on
		/// these numbers.
		/// </summary>
		[ProtoMember(1)]
		public int Level;

		[ProtoMember(2)]
		public float CurrentProgression;
	}
}
