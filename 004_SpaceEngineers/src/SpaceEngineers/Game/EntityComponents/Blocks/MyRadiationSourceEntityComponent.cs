/*
 * Lets an entity act as a point source of radiation for hazard receivers near it. Init keeps the
 * definition. GetCurrentExposure turns the receiver's distance into an exposure that falls from
 * RadiationGain at the source to zero at Range, either linearly or squared. For a cube block,
 * exposure is zero until the block is built, and also while it is functional when OnlyWhenDamaged
 * is set.
 */
using System;
using Sandbox;
using Sandbox.ModAPI;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Game;
using Sandbox.Game.Components;
using VRageMath;
using Sandbox.Game.Entities;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Game.Entity;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	[MyComponentBuilder(typeof(MyObjectBuilder_RadiationSourceEntityComponent), true)]
	[MyComponentType(typeof(MyRadiationSourceEntityComponent), typeof(IMyHazardSource))]
	public class MyRadiationSourceEntityComponent : MyEntityComponentBase, IMyHazardPointSource
	{
		private MyRadiationSourceEntityComponentDefinition m_componentDefinition;

		public override string ComponentTypeDebugString => "MyRadiationSourceEntityComponent";

		public bool IgnoresSheltering => true; 

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			m_componentDefinition = definition as MyRadiationSourceEntityComponentDefinition;
		}

		public float GetCurrentExposure(IMyHazardReceiver receiver)
		{
			IMyCubeBlock cubeBlock = Entity as IMyCubeBlock;
			if (cubeBlock != null)
			{
				if (!cubeBlock.SlimBlock.ComponentStack.IsBuilt || (m_componentDefinition.OnlyWhenDamaged && cubeBlock.IsFunctional))
				{
					return 0f;
				}
			}
			// Example: with Range 100, gain 10 and a receiver 25 away, the factor is (100 - 25) /
			// 100 = 0.75. That gives an exposure of 7.5 with linear falloff, or 10 × 0.5625 =
			// 5.625 with squared falloff. A receiver 120 away gets 0.
			var minDistance = (float)(receiver.GetPosition() - GetPosition()).Length();
			var maxDistance = m_componentDefinition.Range;
			if (minDistance > maxDistance)
			{
				return 0f;
			}

			return (m_componentDefinition.RadiationGain * GetEasingFactor(0f, minDistance, maxDistance, m_componentDefinition.SquaredFalloff));
		}

		public bool IsExposureScalingNeeded => true;
		/// <summary>
		/// With no entity, the source is treated as sitting at the origin.
		/// </summary>
		public Vector3D GetPosition() => Entity?.PositionComp.GetPosition() ?? Vector3D.Zero;
		public MyStringHash StatId { get; } = MyCharacterStatComponent.RADIATION_ID;
		public MyStringHash DamageType { get; } = MyDamageType.Radioactivity;

		private float GetEasingFactor(float min, float val, float max, bool squared)
		{
			float range = max - min;
			float factor = (max - val) / range;
			if (!squared)
			{
				return factor;
			}
			return factor * factor;
		}
	}

	[MyDefinitionType(typeof(MyObjectBuilder_RadiationSourceEntityComponentDefinition))]
	public class MyRadiationSourceEntityComponentDefinition : MyComponentDefinitionBase
	{
		public float Range;

		public float RadiationGain;

		public bool OnlyWhenDamaged;

		public bool SquaredFalloff;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			MyObjectBuilder_RadiationSourceEntityComponentDefinition myObjectBuilder = (MyObjectBuilder_RadiationSourceEntityComponentDefinition)builder;
			// Range is limited to 0..1000 and gain to 0..100. The direct cast throws for a builder
			// that is not of this type.
			Range = MathHelper.Clamp(myObjectBuilder.Range, 0f, 1000f);
			RadiationGain = MathHelper.Clamp(myObjectBuilder.RadiationGain, 0f, 100f);
			OnlyWhenDamaged = myObjectBuilder.OnlyWhenDamaged;
			SquaredFalloff = myObjectBuilder.SquaredFalloff;
		}
	}
}
