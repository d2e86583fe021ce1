using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.Utils;

namespace Sandbox.Definitions
{
	/// <summary>The event controller block's definition: the power group it draws from and the power it needs.</summary>
	[MyDefinitionType(typeof(MyObjectBuilder_EventControllerBlockDefinition))]
	public class MyEventControllerBlockDefinition : MyCubeBlockDefinition
	{
		public MyStringHash ResourceSinkGroup;

		public float RequiredPowerInput;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			MyObjectBuilder_EventControllerBlockDefinition myObjectBuilder_EventControllerBlockDefinition = (MyObjectBuilder_EventControllerBlockDefinition)builder;
			ResourceSinkGroup = MyStringHash.GetOrCompute(myObjectBuilder_EventControllerBlockDefinition.ResourceSinkGroup);
			RequiredPowerInput = myObjectBuilder_EventControllerBlockDefinition.RequiredPowerInput;
		}
	}
}
