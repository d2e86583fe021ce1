/*
 * Definition data for the merge event component. Init reads UniqueSelectionId from its object
 * builder, and MyEventMerged.Init copies it onto the component.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using SpaceEngineers.Game.EntityComponents.Blocks.Events;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
	[MyDefinitionType(typeof(MyObjectBuilder_EventMergedDefinition), null)]
	public class MyEventMergedDefinition : MyComponentDefinitionBase
	{
		public long UniqueSelectionId;

		/// <inheritdoc />
		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);

			// A direct cast, so a builder of any other type throws InvalidCastException.
			var mergedIdBuilder = (MyObjectBuilder_EventMergedDefinition)builder;
			UniqueSelectionId = mergedIdBuilder.UniqueSelectionId;
		}
	}
}
