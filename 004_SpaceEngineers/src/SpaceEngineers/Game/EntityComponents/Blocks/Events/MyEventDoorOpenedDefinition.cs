/*
 * Holds only the event's selection id, copied from its object builder; the explicit cast throws
 * for any other builder type.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events;

[MyDefinitionType(typeof(MyObjectBuilder_EventDoorOpenedDefinition), null)]
public class MyEventDoorOpenedDefinition : MyComponentDefinitionBase
{
	public long UniqueSelectionId;
	protected override void Init(MyObjectBuilder_DefinitionBase builder)
	{
		base.Init(builder);
		MyObjectBuilder_EventDoorOpenedDefinition myObjectBuilder_EventDoorOpenedDefinition = (MyObjectBuilder_EventDoorOpenedDefinition)builder;
		UniqueSelectionId = myObjectBuilder_EventDoorOpenedDefinition.UniqueSelectionId;
	}
}
