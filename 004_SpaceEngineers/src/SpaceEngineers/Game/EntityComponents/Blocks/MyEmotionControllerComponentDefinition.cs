/*
 * Definition type for the emotion controller component; initialization runs the base component
 * setup, then casts the builder to its specific object builder type.
 */
using VRage.Game;
using VRage.Game.Definitions;
using Sandbox.Common.ObjectBuilders.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{

	[MyDefinitionType(typeof(MyObjectBuilder_EmotionControllerComponentDefinition), null)]
	public class MyEmotionControllerComponentDefinition : MyComponentDefinitionBase
	{
		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			// An explicit cast throws InvalidCastException for any other builder type.
			MyObjectBuilder_EmotionControllerComponentDefinition myObjectBuilder_EmotionControllerComponentDefinition = (MyObjectBuilder_EmotionControllerComponentDefinition)builder;
		}
	}
}
