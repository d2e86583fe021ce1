/*
 * Definition type for the autopilot pathfinding session component, with no fields beyond its base.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game.Components.Session;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.SessionComponents
{
	[MyDefinitionType(typeof(MyObjectbuilder_AutopilotPathfindingComponentDefinition), null)]
	public class MyAutopilotPathfindingComponentDefinition : MySessionComponentDefinition
	{
	}
}
