using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace Sandbox.Definitions
{
	/// <summary>
	/// The definition of the offensive combat block: how often it looks for a target by default.
	/// </summary>
	[MyDefinitionType(typeof(MyObjectBuilder_OffensiveCombatBlockDefinition))]
	public class MyOffensiveCombatBlockDefinition : MyCubeBlockDefinition
	{
		public int UpdateTargetIntervalDefault;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			UpdateTargetIntervalDefault = ((MyObjectBuilder_OffensiveCombatBlockDefinition)builder).UpdateTargetIntervalDefault;
		}
	}
}
