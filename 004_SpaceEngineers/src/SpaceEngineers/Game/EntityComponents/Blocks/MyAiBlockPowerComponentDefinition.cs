/*
 * Holds the two settings that MyAiBlockPowerComponent reads: the maximum electrical draw and the
 * resource sink group name. Init copies them from a matching object builder and leaves the
 * defaults (0 and null) for any other builder; GetObjectBuilder writes them back.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.ModAPI;
using VRage.Game.ModAPI;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	[MyDefinitionType(typeof(MyObjectBuilder_AiBlockPowerComponentDefinition))]
	public class MyAiBlockPowerComponentDefinition : MyComponentDefinitionBase
	{
		public float RequiredPowerInput;
		public string ResourceSinkGroup;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);

			var def = builder as MyObjectBuilder_AiBlockPowerComponentDefinition;
			if (def != null)
			{
				RequiredPowerInput = def.RequiredPowerInput;
				ResourceSinkGroup = def.ResourceSinkGroup;
			}
		}

		public override MyObjectBuilder_DefinitionBase GetObjectBuilder()
		{
			var ob = base.GetObjectBuilder() as MyObjectBuilder_AiBlockPowerComponentDefinition;
			ob.RequiredPowerInput = RequiredPowerInput;
			ob.ResourceSinkGroup = ResourceSinkGroup;
			return ob;
		}
	}
}
