/*
 * Loads the piston-position event's definition and copies UniqueSelectionId from its object
 * builder, so that MyEventPistonPosition.Init can pass the value on to the component.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
	[MyDefinitionType(typeof(MyObjectBuilder_EventPistonPositionDefinition), null)]
	public class MyEventPistonPositionDefinition : MyComponentDefinitionBase
	{
		internal long UniqueSelectionId;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			// A direct cast: a builder of any other type throws InvalidCastException instead of
			// being skipped.
			MyObjectBuilder_EventPistonPositionDefinition myObjectBuilder_EventPistonPositionDefinition = (MyObjectBuilder_EventPistonPositionDefinition)builder;
			UniqueSelectionId = myObjectBuilder_EventPistonPositionDefinition.UniqueSelectionId;
		}
	}
}
