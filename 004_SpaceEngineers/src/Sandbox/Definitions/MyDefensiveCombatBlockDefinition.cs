using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace Sandbox.Definitions
{
	/// <summary>
	/// The definition of the defensive combat block: its target interval and the bounds of its flee
	/// and evasive manoeuvre settings.
	/// </summary>
	[MyDefinitionType(typeof(MyObjectBuilder_DefensiveCombatBlockDefinition))]
	public class MyDefensiveCombatBlockDefinition : MyCubeBlockDefinition
	{
		public int UpdateTargetIntervalDefault;
		public int WaypointReachedZoneSizeMin;
		public int WaypointReachedZoneSizeMax;
		public float FleeDistanceMin;
		public float FleeDistanceMax;
		public float EvasiveManeuverAngleMin;
		public float EvasiveManeuverAngleMax;
		public float EvasiveManeuverIntervalRangeMin;
		public float EvasiveManeuverIntervalRangeMax;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			var ob = (MyObjectBuilder_DefensiveCombatBlockDefinition)builder;
			UpdateTargetIntervalDefault = ob.UpdateTargetIntervalDefault;
			WaypointReachedZoneSizeMin = ob.WaypointReachedZoneSizeMin;
			WaypointReachedZoneSizeMax = ob.WaypointReachedZoneSizeMax;
			FleeDistanceMin = ob.FleeDistanceMin;
			FleeDistanceMax = ob.FleeDistanceMax;
			EvasiveManeuverAngleMin = ob.EvasiveManeuverAngleMin;
			EvasiveManeuverAngleMax = ob.EvasiveManeuverAngleMax;
			EvasiveManeuverIntervalRangeMin = ob.EvasiveManeuverIntervalRangeMin;
			EvasiveManeuverIntervalRangeMax = ob.EvasiveManeuverIntervalRangeMax;
		}
	}
}
