/*
 * Holds the channel default and the allowed minimum and maximum, copied from the definition
 * builder. The channel component uses them for its initial value, range checks, slider limits and
 * dialog bounds.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks;

[MyDefinitionType(typeof(MyObjectBuilder_SignalChannelEntityComponentDefinition), null)]
public class MySignalChannelEntityComponentDefinition : MyComponentDefinitionBase
{
	public int ChannelDefault;

	public int ChannelMinValue;

	public int ChannelMaxValue;

	protected override void Init(MyObjectBuilder_DefinitionBase builder)
	{
		base.Init(builder);
		MyObjectBuilder_SignalChannelEntityComponentDefinition obj = (MyObjectBuilder_SignalChannelEntityComponentDefinition)builder;
		ChannelDefault = obj.ChannelDefault;
		ChannelMinValue = obj.ChannelMinValue;
		ChannelMaxValue = obj.ChannelMaxValue;
	}
}
