using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.Utils;

namespace Sandbox.Definitions
{
	/// <summary>The broadcast controller block's definition: the power group it draws from and the power it needs.</summary>
	[MyDefinitionType(typeof(MyObjectBuilder_BroadcastControllerDefinition))]
	public class MyBroadcastControllerDefinition : MyCubeBlockDefinition
	{
		public MyStringHash ResourceSinkGroup;

		public float RequiredPowerInput;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			var ob = (MyObjectBuilder_BroadcastControllerDefinition)builder;
			ResourceSinkGroup = MyStringHash.GetOrCompute(ob.ResourceSinkGroup);
			RequiredPowerInput = ob.RequiredPowerInput;
		}
	}
}
