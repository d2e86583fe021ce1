/*
 * Maps rotating subpart subtype ids to the boost speeds that MyAnimationSpeedComponent uses. Init
 * copies each builder dependency into a dictionary keyed by subpart subtype id.
 */
using VRage.Game;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Common.ObjectBuilders.Definitions;
using System.Collections.Generic;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	[MyDefinitionType(typeof(MyObjectBuilder_AnimationSpeedComponentDefinition))]
	public class MyAnimationSpeedComponentDefinition : MyComponentDefinitionBase
	{
		public class Dependency
		{
			public string SubpartSubtypeId;
			public float BoostSpeed;
		}

		public Dictionary<string, Dependency> Dependencies = new Dictionary<string, Dependency>();

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);

			var ob = (MyObjectBuilder_AnimationSpeedComponentDefinition)builder;

			foreach (var deps in ob.Dependencies)
			{
				// A repeated subtype id overwrites the earlier entry, so the last one in the
				// builder wins.
				Dependencies[deps.SubpartSubtypeId] = new Dependency()
				{
					SubpartSubtypeId = deps.SubpartSubtypeId,
					BoostSpeed = deps.BoostSpeed
				};
			}
		}
	}
}
