using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	/// <summary>The definition of the chat broadcast component; it adds nothing to the component definition.</summary>
	[MyDefinitionType(typeof(MyObjectBuilder_ChatBroadcastEntityComponentDefinition))]
	public class MyChatBroadcastEntityComponentDefinition : MyComponentDefinitionBase
	{
	}
}
