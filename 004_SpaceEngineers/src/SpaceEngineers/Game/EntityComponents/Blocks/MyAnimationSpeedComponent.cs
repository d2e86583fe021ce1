/*
 * Scales the speed of rotating subparts with the electricity a functional block receives. If a
 * definition exists, the first frame update subscribes to the block sink's input changes, provided
 * some MyRotatingSubpartComponent in the container has a positive boost entry; removal from the
 * container unsubscribes. Each electricity change computes current input over maximum required
 * input and passes it, with the boost, to every matching subpart.
 */
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.ModAPI;
using Sandbox.Common.ObjectBuilders;

using VRage.Game;
using VRage.Game.Components;
using VRage.ModAPI;
using VRage.ObjectBuilders;
using VRage.Game.ModAPI;
using System;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	[MyComponentType(typeof(MyAnimationSpeedComponent))]
	[MyComponentBuilder(typeof(MyObjectBuilder_AnimationSpeedComponent), true)]
	public class MyAnimationSpeedComponent : MyUpdatingEntityComponent
	{
		MyAnimationSpeedComponentDefinition m_componentDefinition;

		/// <summary>
		/// Last input that was applied. It is null until the first update, so the first change
		/// always applies.
		/// </summary>
		float? m_prevInput = null;
		const float INPUT_CHANGE_TOLERANCE = 0.01f;

		public sealed override string ComponentTypeDebugString => "MySubpartAnimationSpeedBoosterComponent";

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			m_componentDefinition = definition as MyAnimationSpeedComponentDefinition;
		}

		public override void OnAddedToContainer()
		{
			base.OnAddedToContainer();

			if (m_componentDefinition != null)
			{
				// Without a definition there is no dependency table, so no update is scheduled and
				// the component stays idle.
				NeedsUpdate |= MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
			}
		}

		public override void UpdateOnceBeforeFrame()
		{
			foreach (MyComponentBase comp in Container)
			{
				MyRotatingSubpartComponent subpart = comp as MyRotatingSubpartComponent;
				MyAnimationSpeedComponentDefinition.Dependency depndAnimationSpeedItemSubpart;

				if (subpart != null && m_componentDefinition.Dependencies.TryGetValue(subpart.SubtypeId, out depndAnimationSpeedItemSubpart))
					if (depndAnimationSpeedItemSubpart.BoostSpeed > 0)
					{
						var cubeBlock = Container.Entity as MyFunctionalBlock;
						if (cubeBlock != null && cubeBlock.ResourceSink != null)
						{
							cubeBlock.ResourceSink.CurrentInputChanged += Sink_CurrentInputChanged;
							// Stops after the first subscription, so several boosted subparts
							// share one handler.
							break;
						}
					}
			}
		}

		public override bool IsSerialized()
		{
			// with entity components, this is the way how serialization is enabled
			return false;
		}

		public override void OnBeforeRemovedFromContainer()
		{
			base.OnBeforeRemovedFromContainer();
			var cubeBlock = Container.Entity as MyFunctionalBlock;
			if (cubeBlock != null && cubeBlock.ResourceSink != null)
			{
				cubeBlock.ResourceSink.CurrentInputChanged -= Sink_CurrentInputChanged;
			}
		}

		private void Sink_CurrentInputChanged(MyDefinitionId resourceTypeId, float oldInput, MyResourceSinkComponent sink)
		{
			if (resourceTypeId == MyResourceDistributorComponent.ElectricityId)
			{
				UpdateAnimationSpeed(sink.Entity as MyFunctionalBlock);
			}
		}

		private void UpdateAnimationSpeed(MyFunctionalBlock fb)
		{
			if (fb?.ResourceSink == null)
			{
				return;
			}
			float maxRequired = fb.ResourceSink.MaxRequiredInputByType(MyResourceDistributorComponent.ElectricityId);
			float currentInput = fb.ResourceSink.CurrentInputByType(MyResourceDistributorComponent.ElectricityId);

			// A zero maximum would divide by zero below, so the update is skipped and m_prevInput
			// stays unchanged.
			if (maxRequired == 0)
			{
				return;
			}

			// Example: previous 0.50 and now 0.505 differ by 0.005, which is under 0.01, so the
			// update is skipped; 0.52 applies and becomes the new reference.
			if (m_prevInput.HasValue && Math.Abs(m_prevInput.Value - currentInput) < INPUT_CHANGE_TOLERANCE)
			{ // if change isn't enough - do not re-set animation
				return;
			}
			m_prevInput = currentInput;

			// Example: current 0.3 of a maximum 0.6 gives 0.5, which is passed with each subpart's
			// BoostSpeed.
			float ratio = currentInput / maxRequired;

			foreach (MyComponentBase comp in Container)
			{
				MyRotatingSubpartComponent subpart = comp as MyRotatingSubpartComponent;
				MyAnimationSpeedComponentDefinition.Dependency depndAnimationSpeedItemSubpart;

				if (subpart != null && m_componentDefinition.Dependencies.TryGetValue(subpart.SubtypeId, out depndAnimationSpeedItemSubpart))
					if (depndAnimationSpeedItemSubpart.BoostSpeed > 0)
					{
						subpart.SetVariableSpeed(ratio, depndAnimationSpeedItemSubpart.BoostSpeed);
					}
			}
		}
	}
}
