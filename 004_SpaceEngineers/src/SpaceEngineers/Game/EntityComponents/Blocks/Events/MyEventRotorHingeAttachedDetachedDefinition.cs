/*
 * Loads the rotor and hinge attach-state event's definition, and copies UniqueSelectionId from its
 * object builder so that MyEventRotorHingeAttachedDetached.Init can pass it on to the component.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
	[MyDefinitionType(typeof(MyObjectBuilder_EventRotorHingeAttachedDetachedDefinition), null)]
	public class MyEventRotorHingeAttachedDetachedDefinition : MyComponentDefinitionBase
	{
		public long UniqueSelectionId;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			// A direct cast: a builder of any other type throws InvalidCastException instead of
			// leaving UniqueSelectionId at 0.
			MyObjectBuilder_EventRotorHingeAttachedDetachedDefinition myObjectBuilder_EventRotorHingeAttachedDetachedDefinition = (MyObjectBuilder_EventRotorHingeAttachedDetachedDefinition)builder;
			UniqueSelectionId = myObjectBuilder_EventRotorHingeAttachedDetachedDefinition.UniqueSelectionId;
		}
	}
}
