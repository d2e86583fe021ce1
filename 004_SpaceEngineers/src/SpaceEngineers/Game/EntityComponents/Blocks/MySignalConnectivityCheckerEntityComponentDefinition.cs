/*
 * Definition for the connectivity checker with no settings of its own. Init only casts the
 * builder, so a builder of any other type throws InvalidCastException.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks;

[MyDefinitionType(typeof(MyObjectBuilder_SignalConnectivityCheckerEntityComponentDefinition), null)]
public class MySignalConnectivityCheckerEntityComponentDefinition : MyComponentDefinitionBase
{
	protected override void Init(MyObjectBuilder_DefinitionBase builder)
	{
		base.Init(builder);
		_ = (MyObjectBuilder_SignalConnectivityCheckerEntityComponentDefinition)builder;
	}
}
