/*
 * Component definition type bound to MyObjectBuilder_AccessAnyoneCanUseDefinition. It adds no
 * settings of its own: Init runs the base initialization and then casts the builder, so a builder
 * of any other type throws.
 */
using Sandbox.Definitions;
using Sandbox.Common.ObjectBuilders.Definitions;

using VRage.Game;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	[MyDefinitionType(typeof(MyObjectBuilder_AccessAnyoneCanUseDefinition))]
	public class MyAccessAnyoneCanUseDefinition : MyComponentDefinitionBase
	{
		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			MyObjectBuilder_AccessAnyoneCanUseDefinition myObjectBuilder_AccessAnyoneCanUseDefinition = (MyObjectBuilder_AccessAnyoneCanUseDefinition)builder;
		}
	}
}
