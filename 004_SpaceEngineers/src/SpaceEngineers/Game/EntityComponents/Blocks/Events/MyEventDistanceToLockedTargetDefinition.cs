/*
 * Carries the event's selection id and the maximum and default trigger distances, copied from its
 * object builder. The explicit cast throws if a different builder type is passed.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events;

[MyDefinitionType(typeof(MyObjectBuilder_EventDistanceToLockedTargetDefinition), null)]
public class MyEventDistanceToLockedTargetDefinition : MyComponentDefinitionBase
{
	public long UniqueSelectionId;
	public float MaxDistance;
	/// <summary>
	/// Used as the trigger distance when no saved value exists and as the slider default.
	/// </summary>
	public float DefaultDistance;
	protected override void Init(MyObjectBuilder_DefinitionBase builder)
	{
		base.Init(builder);
		MyObjectBuilder_EventDistanceToLockedTargetDefinition myObjectBuilder_EventDistanceToLockedTargetDefinition = (MyObjectBuilder_EventDistanceToLockedTargetDefinition)builder;
		UniqueSelectionId = myObjectBuilder_EventDistanceToLockedTargetDefinition.UniqueSelectionId;
		MaxDistance = myObjectBuilder_EventDistanceToLockedTargetDefinition.MaxDistance;
		DefaultDistance = myObjectBuilder_EventDistanceToLockedTargetDefinition.DefaultDistance;
	}
}
