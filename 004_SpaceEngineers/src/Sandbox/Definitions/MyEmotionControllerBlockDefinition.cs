using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.Utils;

namespace Sandbox.Definitions
{
	/// <summary>The emotion controller block's definition: the power group it draws from and the power it needs.</summary>
	[MyDefinitionType(typeof(MyObjectBuilder_EmotionControllerBlockDefinition))]
	public class MyEmotionControllerBlockDefinition : MyCubeBlockDefinition
	{
		public MyStringHash ResourceSinkGroup;

		public float RequiredPowerInput;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			var ob = (MyObjectBuilder_EmotionControllerBlockDefinition)builder;
			ResourceSinkGroup = MyStringHash.GetOrCompute(ob.ResourceSinkGroup);
			RequiredPowerInput = ob.RequiredPowerInput;
		}
	}
}
