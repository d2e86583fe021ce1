/*
 * Drives an AI block's electrical draw and emissive look from its MyAiBlockComponent. When added
 * to a MyFunctionalBlock, it builds a resource sink whose demand callback returns the full
 * definition power while the AI component is activated and a tiny idle draw otherwise, then
 * installs that sink on the block. It subscribes to power, input, working, enabled, activation and
 * scene events. Each of these funnels into RecalculatePower, which refreshes the sink, working
 * state, info text and emissive. The block's own emissive handling is turned off so that the state
 * comes from GetEmissiveStateHash.
 */
using System.Text;
using Sandbox;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.ModAPI;

using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.ObjectBuilders;
using VRage.Game.ModAPI;
using VRage.ModAPI;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Localization;
using VRage;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	[MyComponentType(typeof(MyAiBlockPowerComponent))]
	[MyComponentBuilder(typeof(MyObjectBuilder_AiBlockPowerComponent), true)]
	public class MyAiBlockPowerComponent : MyEventProxyEntityComponent
	{
		/// <summary>
		/// Demand returned by CalculateRequiredPowerInput whenever no activated MyAiBlockComponent
		/// is found.
		/// </summary>
		private const float m_idlePower = 0.0000001f;

		private MyAiBlockPowerComponentDefinition m_componentDefinition;

		private MyResourceSinkComponent m_resourceSink;
		private MyStringHash m_resourceSinkGroup;

		/// <summary>
		/// Maximum draw taken from the definition; it stays zero until Init receives a
		/// MyAiBlockPowerComponentDefinition. It is also printed in the block's detailed info.
		/// </summary>
		private float m_requiredPowerInput = 0;
		/// <summary>
		/// Emissive override used while the block is functional, enabled and powered; NullOrEmpty
		/// means no override.
		/// </summary>
		private MyStringHash m_replacedEmmisiveState = MyStringHash.NullOrEmpty;

		public sealed override string ComponentTypeDebugString => GetType().Name;

		public MyAiBlockPowerComponent()
		{
			// This sink is replaced by a new one in OnAddedToContainer when the entity is a
			// MyFunctionalBlock.
			m_resourceSink = new MyResourceSinkComponent();
		}

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);

			// Only the first definition of the right type is kept. OnAddedToContainer reads these
			// values, so Init must run before the component joins its container or the sink gets
			// zero power and an empty group.
			if (m_componentDefinition == null && definition != null)
			{
				MyAiBlockPowerComponentDefinition def = definition as MyAiBlockPowerComponentDefinition;
				if (def != null)
				{
					m_componentDefinition = def;
					m_requiredPowerInput = m_componentDefinition.RequiredPowerInput;
					m_resourceSinkGroup = MyStringHash.GetOrCompute(m_componentDefinition.ResourceSinkGroup);
				}
			}
		}

		public override void OnAddedToContainer()
		{
			var funcBlock = Entity as MyFunctionalBlock;
			if (funcBlock != null)
			{
				m_resourceSink = new MyResourceSinkComponent();
				// The sink uses the definition's group and maximum, and polls
				// CalculateRequiredPowerInput for its current demand.
				m_resourceSink.Init(m_resourceSinkGroup, m_requiredPowerInput, CalculateRequiredPowerInput, funcBlock);

				//Get control activator on activated changed
				MyComponentBase cbComp;
				// Activation changes alter demand, so they trigger a recalculation; if the AI
				// component is not in the container yet, no subscription is made.
				if (funcBlock.Components.TryGet(typeof(MyAiBlockComponent), out cbComp))
				{
					var controlCbComp = cbComp as MyAiBlockComponent;
					if (controlCbComp != null)
						controlCbComp.OnActivatedChanged += AiCompOnActivatedChanged;
				}

				funcBlock.ResourceSink = m_resourceSink;

				funcBlock.ResourceSink.IsPoweredChanged += ResourceSinkIsPoweredChanged;
				funcBlock.ResourceSink.CurrentInputChanged += ResourceSink_CurrentInputChanged;
				funcBlock.IsWorkingChanged += BlockIsWorkingChanged;

				// Schedules a one-time callback before the next frame so power and emissive are
				// recalculated once the block is set up.
				funcBlock.NeedsUpdate |= MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
				funcBlock.OnUpdateBeforenextFrame += Block_OnUpdateBeforenextFrame;

				funcBlock.AppendingCustomInfo += Block_AppendingCustomInfo;

				funcBlock.AddedToScene += Block_AddedToScene;
				funcBlock.GetEmissiveStateHashFromComponent += GetEmissiveStateHash;
				// Turns off the block's own emissive handling; the state comes from
				// GetEmissiveStateHash registered above.
				funcBlock.HandleEmissiveStateChange = false;

				funcBlock.EnabledChanged += Block_EnabledChanged;

				// Queued through MySandboxGame.Static.Invoke instead of running now; the string
				// labels the queued call.
				MySandboxGame.Static.Invoke(SetEmissiveState, "MyAiBlockPowerComponent:RecalculatePower");
			}
		}

		private void Block_EnabledChanged(MyTerminalBlock obj)
		{
			RecalculatePower();

			var funcBlock = Entity as MyFunctionalBlock;
			//Get control activator on activated changed
			MyComponentBase cbComp;
			// Disabling a block whose AI component is of weapons type also clears the grid AI
			// system's combat state. Enabling does nothing extra.
			if (funcBlock != null && !funcBlock.Enabled)
				if (funcBlock.Components.TryGet(typeof(MyAiBlockComponent), out cbComp))
				{
					var controlCbComp = cbComp as MyAiBlockComponent;
					if (controlCbComp != null && controlCbComp.AiBlockType == MyAiBlockType.WEAPONS)
						funcBlock.CubeGrid.GridSystems.AiBlockSystem.SetCombatState(false);
				}
		}

		private void Block_AddedToScene(MyEntity obj)
		{
			RecalculatePower();
		}

		private void Block_AppendingCustomInfo(MyTerminalBlock block, StringBuilder detailedInfo)
		{
			detailedInfo.Append("\n");
			detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.BlockPropertiesText_MaxRequiredInput));
			MyValueFormatter.AppendWorkInBestUnit(m_requiredPowerInput, detailedInfo);
			detailedInfo.Append("\n");
		}

		private void Block_OnUpdateBeforenextFrame()
		{
			RecalculatePower();
		}

		private void BlockIsWorkingChanged(MyCubeBlock obj)
		{
			RecalculatePower();
		}

		private void AiCompOnActivatedChanged()
		{
			RecalculatePower();
		}

		private void ResourceSink_CurrentInputChanged(MyDefinitionId resourceTypeId, float oldInput, MyResourceSinkComponent sink)
		{
			RecalculatePower();
		}

		private void ResourceSinkIsPoweredChanged()
		{
			RecalculatePower();
		}

		/// <summary>
		/// The sink updates first so that UpdateIsWorking, the info text and the emissive state all
		/// read the new power values.
		/// </summary>
		private void RecalculatePower()
		{
			var funcBlock = Entity as MyFunctionalBlock;
			if (funcBlock != null)
			{
				funcBlock.ResourceSink?.Update();
				funcBlock.UpdateIsWorking();
				funcBlock.RefreshCustomInfo();
				funcBlock.SetDetailedInfoDirty();
				SetEmissiveState();
			}
		}

		/// <summary>
		/// Does nothing when the hash is unchanged, so repeated calls cause no refresh. Passing
		/// NullOrEmpty removes the override.
		/// </summary>
		public void SetReplacedEmmisiveState(MyStringHash emmisiveState)
		{
			if (m_replacedEmmisiveState != emmisiveState)
			{
				m_replacedEmmisiveState = emmisiveState;

				var funcBlock = Entity as MyFunctionalBlock;
				if (funcBlock != null)
				{
					funcBlock.RefreshCustomInfo();
					funcBlock.SetDetailedInfoDirty();
				}

				SetEmissiveState();
			}
		}

		/// <summary>
		/// Returns null without a functional block or AI component. For a functional, enabled
		/// block, an override wins when powered; otherwise a powered non-preview block gives
		/// Alternative if activated and Working if not, and an unpowered one gives Disabled. A
		/// disabled intact block gives Disabled, and a non-functional one gives Damaged.
		/// </summary>
		private MyStringHash? GetEmissiveStateHash()
		{
			var block = Entity as MyFunctionalBlock;
			MyComponentBase cbComp;

			if (block != null && block.Components.TryGet(typeof(MyAiBlockComponent), out cbComp))
			{
				var controlCbComp = cbComp as MyAiBlockComponent;
				if (controlCbComp != null)
				{
					if (block.IsFunctional && block.Enabled)
					{
						// Compares electricity input with the sink's whole RequiredInput. Example:
						// required 0.5 and input 0.3 give false, so the result is Disabled.
						var hasPower = block.ResourceSink.CurrentInputByType(MyResourceDistributorComponent.ElectricityId) >= block.ResourceSink.RequiredInput;

						if (((block.Enabled & hasPower) && m_replacedEmmisiveState != MyStringHash.NullOrEmpty))
							return m_replacedEmmisiveState;

						if ((block.Enabled & hasPower) && (!block.IsPreview))
						{
							if (controlCbComp.IsActivated)
								return MyCubeBlock.m_emissiveNames.Alternative;
							else
								return MyCubeBlock.m_emissiveNames.Working;
						}
						else
							return MyCubeBlock.m_emissiveNames.Disabled;
					}
					else
					{
						if (block.IsFunctional)
							return MyCubeBlock.m_emissiveNames.Disabled;
						else
							return MyCubeBlock.m_emissiveNames.Damaged;
					}
				}
			}

			return null;
		}

		// Side Machine (Renderer) need to set the emissive state correctly.
		public void SetEmissiveState()
		{
			var termBlock = Entity as MyTerminalBlock;
			termBlock?.SetDetailedInfoDirty();

			var block = Entity as MyFunctionalBlock;
			// Uses only the first render object id, so the block must have at least one render
			// object when this runs.
			block?.SetEmissiveState(MyStringHash.NullOrEmpty, block.Render.RenderObjectIDs[0]);
		}

		/// <summary>
		/// Example: with RequiredPowerInput 2 and an activated AI component, the sink demands 2. A
		/// deactivated or missing component, or a non-functional entity, yields 1e-7.
		/// </summary>
		private float CalculateRequiredPowerInput()
		{
			var block = Entity as MyFunctionalBlock;
			MyComponentBase cbComp;

			if (block != null && block.Components.TryGet(typeof(MyAiBlockComponent), out cbComp))
			{
				var controlCbComp = cbComp as MyAiBlockComponent;
				if (controlCbComp != null)
				{
					if (controlCbComp.IsActivated)
					{
						return m_requiredPowerInput;
					}
				}
			}

			return m_idlePower;
		}
	}
}
