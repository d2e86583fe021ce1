/*
 * Loads the power-output event's definition and copies UniqueSelectionId from its object builder,
 * so that MyEventPowerOutput.Init can copy it into the component.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
	[MyDefinitionType(typeof(MyObjectBuilder_EventPowerOutputDefinition), null)]
	public class MyEventPowerOutputDefinition : MyComponentDefinitionBase
	{
		public long UniqueSelectionId;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			// A direct cast: any other builder type throws InvalidCastException.
			MyObjectBuilder_EventPowerOutputDefinition myObjectBuilder_EventPowerOutputDefinition = (MyObjectBuilder_EventPowerOutputDefinition)builder;
			UniqueSelectionId = myObjectBuilder_EventPowerOutputDefinition.UniqueSelectionId;
		}
	}
}
