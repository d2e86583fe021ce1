/*
 * Loads the solar component's settings from its builder: the panel's facing vector, the two-sided
 * flag and the pivot positions. MyNewSolarGameLogicComponent passes these to Initialize when added
 * to the scene. Initialize scales the pivots by block size, and for two-sided panels it reads them
 * as consecutive pairs.
 */
using VRage.Game;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.GameLogic
{
	[MyDefinitionType(typeof(MyObjectBuilder_NewSolarGameLogicComponentDefinition))]
	public class MyNewSolarGameLogicComponentDefinition : MyComponentDefinitionBase
	{
		public VRageMath.Vector3 PanelOrientation { get; private set; }
		public bool IsTwoSided { get; private set; }
		public VRageMath.Vector3[] Pivots { get; private set; }

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);

			// A direct cast, so a mismatched builder throws instead of producing null.
			var myederBuilder = (MyObjectBuilder_NewSolarGameLogicComponentDefinition)builder;

			PanelOrientation = myederBuilder.PanelOrientation;
			IsTwoSided = myederBuilder.TwoSidedPanel;
			// The array reference is stored as given, and the component builds its own scaled
			// array from it.
			Pivots = myederBuilder.Pivots;
		}
	}
}
