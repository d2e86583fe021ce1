using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Game.Lights;
using VRage.Game;
using VRage.Game.Definitions;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	/// <summary>The lighting component's definition: the ranges (with defaults) of its light's settings, and its glare.</summary>
	[MyDefinitionType(typeof(MyObjectBuilder_LightingComponentDefinition))]
	public class MyLightingComponentDefinition : MyComponentDefinitionBase, IMyLightingComponentDefinition
	{
		public MyBounds LightRadius { get; private set; }
		public MyBounds LightReflectorRadius { get; private set; }
		public MyBounds LightFalloff { get; private set; }
		public MyBounds LightIntensity { get; private set; }
		public MyBounds LightOffset { get; private set; }
		public MyBounds BlinkIntervalSeconds { get; private set; }
		public MyBounds BlinkLength { get; private set; }
		public MyBounds BlinkOffset { get; private set; }
		public string Flare { get; private set; }

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			var ob = (MyObjectBuilder_LightingComponentDefinition)builder;
			LightRadius = ob.LightRadius;
			LightReflectorRadius = ob.LightReflectorRadius;
			LightFalloff = ob.LightFalloff;
			LightIntensity = ob.LightIntensity;
			LightOffset = ob.LightOffset;
			BlinkIntervalSeconds = ob.BlinkIntervalSeconds;
			BlinkLength = ob.BlinkLength;
			BlinkOffset = ob.BlinkOffset;
			Flare = ob.Flare;
		}
	}
}
