/*
 * Definition data for the natural gravity event. It supplies UniqueSelectionId and the default
 * trigger Gravity, which seeds the synced trigger and the slider default when no saved value
 * exists.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using SpaceEngineers.Game.EntityComponents.Blocks.Events;
using VRage;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks.Events
{
	[MyDefinitionType(typeof(MyObjectBuilder_EventNaturalGravityChangedDefinition), null)]
	public class MyEventNaturalGravityChangedDefinition : MyComponentDefinitionBase
	{
		public long UniqueSelectionId;
		public float Gravity;

		/// <inheritdoc />
		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			// A direct cast, so any other builder type throws InvalidCastException.
			var allianceBuilder = (MyObjectBuilder_EventNaturalGravityChangedDefinition)builder;

			UniqueSelectionId = allianceBuilder.UniqueSelectionId;
			Gravity = allianceBuilder.Gravity;
		}
	}
}
