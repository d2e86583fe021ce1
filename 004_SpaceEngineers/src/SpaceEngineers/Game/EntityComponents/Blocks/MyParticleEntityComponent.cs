/*
 * Shows a particle effect on a cube block, placed at a model dummy, when the block's state allows
 * it, and sets nothing up on a dedicated server. Init copies the settings from the definition.
 * OnAddedToContainer hooks block and grid events, and OnAddedToScene hooks power events and runs
 * the first status check. Working and power events queue IsStatusChangedDelayed, which chooses
 * between ShowParticleEffect and HideParticleEffect, while a loss of integrity hides the effect
 * directly. Model refresh updates the dummy offset, and a grid split or merge recreates the effect
 * under the new render parent.
 */
using VRage.Game.Components;
using Sandbox.Game.Multiplayer;
using Sandbox;
using Sandbox.Game.Entities;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.Models;
using VRageMath;
using Sandbox.Game.EntityComponents;
using VRage.Utils;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using VRageRender.Import;
using VRage;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	[MyComponentType(typeof(MyParticleEntityComponent))]
	[MyComponentBuilder(typeof(MyObjectBuilder_ParticleEntityComponent), true)]
	[MyEntityDependencyType(typeof(IMyCubeBlock))]
	public class MyParticleEntityComponent : MyEntityComponentBase
	{
		/// <summary>
		/// Both names come from the definition and stay null when Init receives a definition of
		/// another type.
		/// </summary>
		private string m_particleEffectName;
		private string m_dummyName;
		/// <summary>
		/// Each flag, when true, drops one condition from the visibility test in
		/// IsStatusChangedDelayed: the preview check, working, functional or powered.
		/// </summary>
		private bool m_showParticleEffectInPreview;
		private bool m_showWhenBlockNotWorking;
		private bool m_showWhenBlockNotFunctional;
		private bool m_showWhenBlockNotPowered;
		/// <summary>
		/// Null whenever no effect is shown, which lets ShowParticleEffect avoid creating a second
		/// effect.
		/// </summary>
		private MyParticleEffect m_particleEffect;

		/// <summary>
		/// Set when the entity enters the scene; the event handlers queue work only after this.
		/// </summary>
		private bool m_addedToScene = false;

		/// <summary>
		/// Dummy matrix relative to the block, used for effects created later; it stays identity
		/// until OnModelRefresh finds the dummy.
		/// </summary>
		private Matrix m_particleLocalOffset = Matrix.Identity;

		/// <summary>
		/// Looked up in OnAddedToScene. When present, power is read from this sink; otherwise it
		/// comes from the grid's power state. Removal unhooks whichever of the two was hooked.
		/// </summary>
		MyResourceSinkComponent m_resourceSink;

		public override string ComponentTypeDebugString => "MyParticleEntityComponent";

		private MyCubeBlock CubeBlock => Entity as MyCubeBlock;
		private MyCubeGrid CubeGrid => CubeBlock?.CubeGrid;

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			var componentDefinition = definition as MyParticleEntityComponentDefinition;
			if (componentDefinition != null)
			{
				m_particleEffectName = componentDefinition.ParticleEffectName;
				m_dummyName = componentDefinition.DummyName;
				RemoveExistingComponentOnNewInsert = componentDefinition.RemoveExistingComponentOnNewInsert;
				m_showParticleEffectInPreview = componentDefinition.ShowParticleEffectInPreview;
				m_showWhenBlockNotWorking = componentDefinition.ShowWhenBlockNotWorking;
				m_showWhenBlockNotFunctional = componentDefinition.ShowWhenBlockNotFunctional;
				m_showWhenBlockNotPowered = componentDefinition.ShowWhenBlockNotPowered;
			}
		}

		public override void OnAddedToContainer()
		{
			base.OnAddedToContainer();
			// No events are hooked on a dedicated server, where CreateParticleEffect would also
			// return without an effect.
			if (!Sync.IsDedicated && CubeBlock != null)
			{
				CubeBlock.IsWorkingChanged += OnIsWorkingChanged;
				CubeBlock.OnModelRefresh += OnModelRefresh;
				CubeBlock.SlimBlock.ComponentStack.BuildIntegrityChanged += SlimBlock_OnBuildIntegrityChanged;
				// A split or merge can put the block under a different grid render object, which
				// OnCubeGridChanged checks for.
				if (CubeBlock.CubeGrid != null)
				{
					CubeBlock.CubeGrid.OnGridSplit += OnCubeGridChanged;
					CubeBlock.CubeGrid.OnGridMerge += OnCubeGridChanged;
				}
			}
		}

		/// <summary>
		/// Rebuild particle effects if grid is split or merged.
		/// </summary>
		private void OnCubeGridChanged(MyCubeGrid gridOld, MyCubeGrid gridNew)
		{
			// Without a render component there is no parent to attach to, so any current effect is
			// stopped.
			if (Entity?.Render == null)
			{
				HideParticleEffect();
				return;
			}

			// m_rootRenderId holds the render parent the effect was created under. Example: the
			// stored id is 12 and after a split ParentIDs[0] is 40, so the old effect stops and a
			// new one is created under 40.
			if (m_rootRenderId != Entity.Render.ParentIDs[0])
			{
				HideParticleEffect();
				ShowParticleEffect();
			}
		}

		private void SlimBlock_OnBuildIntegrityChanged(MyComponentStack componentStack, float oldBuildIntegrity, float newBuildIntegrity)
		{
			// Any integrity change that leaves the block unbuilt hides the effect at once; changes
			// that leave it built do nothing here.
			if (CubeBlock != null && !CubeBlock.IsBuilt)
			{
				HideParticleEffect();
			}
		}

		public override void OnBeforeRemovedFromContainer()
		{
			base.OnBeforeRemovedFromContainer();
			// The unhooking mirrors OnAddedToContainer and OnAddedToScene. Removing a handler that
			// was never added, as on a dedicated server, has no effect in C#.
			if (CubeBlock != null)
			{
				CubeBlock.IsWorkingChanged -= OnIsWorkingChanged;
				CubeBlock.OnModelRefresh -= OnModelRefresh;
				CubeBlock.SlimBlock.ComponentStack.BuildIntegrityChanged -= SlimBlock_OnBuildIntegrityChanged;
				if (CubeBlock.CubeGrid != null)
				{
					CubeBlock.CubeGrid.OnGridSplit -= OnCubeGridChanged;
					CubeBlock.CubeGrid.OnGridMerge -= OnCubeGridChanged;
				}
				if (m_resourceSink != null)
				{
					m_resourceSink.IsPoweredChanged -= ResourceSink_OnIsPoweredChanged;
				}
				else if (CubeGrid?.GridSystems != null)
				{
					CubeGrid.GridSystems.GridPowerStateChanged -= CubeGrid_OnIsPoweredChanged;
				}
			}
			m_particleEffect?.Stop(true);
		}

		public override void OnAddedToScene()
		{
			base.OnAddedToScene();
			// This must be set before the OnIsWorkingChanged call below, which returns early while
			// the flag is false.
			m_addedToScene = true;
			if (CubeBlock != null && !Sync.IsDedicated)
			{
				// The power source is chosen once, here: a resource sink on the entity if there is
				// one, otherwise the grid's power-state event.
				Entity.Components.TryGet(out m_resourceSink);
				if (m_resourceSink != null)
				{
					m_resourceSink.IsPoweredChanged += ResourceSink_OnIsPoweredChanged;
				}
				else if (CubeGrid?.GridSystems != null)
				{
					CubeGrid.GridSystems.GridPowerStateChanged += CubeGrid_OnIsPoweredChanged;
				}
				// Runs the first status check through the same queued path that the events use.
				if (CubeBlock.IsBuilt)
				{
					OnIsWorkingChanged(CubeBlock);
				}
			}
		}

		private void OnIsWorkingChanged(MyCubeBlock cubeBlock)
		{
			if (!m_addedToScene)
			{
				// Do not delayed invoke if not added to the scene, because the operation should 
				// be already invoked in the game objects thread. 
				return;
			}
			// The check runs later through MySandboxGame.Static.Invoke rather than inside the
			// event; the string labels the queued call.
			MySandboxGame.Static.Invoke(IsStatusChangedDelayed, "OnIsWorkingChanged");
		}

		/// <summary>
		/// Shows the effect only when the block is built and each of working, functional and
		/// powered either holds or is waived by its flag. Example: a built, working, functional
		/// block with no power and ShowWhenBlockNotPowered set passes the test, so the effect is
		/// shown.
		/// </summary>
		void IsStatusChangedDelayed()
		{
			if (CubeBlock == null)
			{
				HideParticleEffect();
				return;
			}

			var blockBuilt = CubeBlock.IsBuilt;
			var isWorking = m_showWhenBlockNotWorking || CubeBlock.IsWorking;
			var isFunctional = m_showWhenBlockNotFunctional || CubeBlock.IsFunctional;
			var isPowered = m_showWhenBlockNotPowered || HasPower();

			if (blockBuilt && isWorking && isFunctional && isPowered)
			{
				var cubeGrid = CubeBlock.CubeGrid;
				// A preview block, a preview grid or a grid without physics hides the effect
				// unless the definition allows previews; a block with no grid counts as placed.
				if ((!CubeBlock.IsPreview && (cubeGrid == null || (!cubeGrid.IsPreview && cubeGrid.Physics != null))) || m_showParticleEffectInPreview)
				{
					ShowParticleEffect();
				}
				else
				{
					HideParticleEffect();
				}
			}
			else
			{
				HideParticleEffect();
			}
		}

		void OnModelRefresh(MyEntity obj)
		{
			// If the dummy is missing from the current model, the previous offset is kept. An
			// existing effect is not moved here.
			var model = Entity.Render.GetModel();
			if (string.IsNullOrEmpty(m_dummyName))
			{
				MyLog.Default.Warning("Dummy name is empty on particle component.");
				return;
			}
			MyModelDummy dummy;
			if (model.Dummies.TryGetValue(m_dummyName, out dummy))
			{
				m_particleLocalOffset = dummy.Matrix;
			}
		}

		private void CubeGrid_OnIsPoweredChanged(long entityId, bool isPowered, string entityName)
		{
			if (!m_addedToScene)
			{
				// Do not delayed invoke if not added to the scene, because the operation should 
				// be already invoked in the game objects thread. 
				return;
			}
			MySandboxGame.Static.Invoke(IsStatusChangedDelayed, "CubeGrid_OnIsPoweredChanged");
		}

		private void ResourceSink_OnIsPoweredChanged()
		{
			if (!m_addedToScene)
			{
				// Do not delayed invoke if not added to the scene, because the operation should 
				// be already invoked in the game objects thread. 
				return;
			}
			MySandboxGame.Static.Invoke(IsStatusChangedDelayed, "ResourceSink_OnIsPoweredChanged");
		}

		void HideParticleEffect()
		{
			m_particleEffect?.Stop(true);
			m_particleEffect = null;
		}

		void ShowParticleEffect()
		{
			if (m_particleEffect == null)
			{
				CreateParticleEffect();
			}
		}

		private uint? m_rootRenderId = null;

		private void CreateParticleEffect()
		{
			// No effect is created on a dedicated server.
			if (Sandbox.Engine.Platform.Game.IsDedicated)
			{
				return;
			}
			// The dummy offset is transformed by the block's local matrix. The result is a matrix
			// relative to the render parent passed below.
			MatrixD matrix = m_particleLocalOffset * Entity.PositionComp.LocalMatrix;
			// The render parent id is stored only when creation succeeds, for the comparison in
			// OnCubeGridChanged.
			if (MyParticlesManager.TryCreateParticleEffect(m_particleEffectName, ref matrix, ref Vector3D.Zero, Entity.Render.ParentIDs[0], out m_particleEffect))
			{
				m_rootRenderId = Entity.Render.ParentIDs[0];
			}
		}

		/// <summary>
		/// Update refreshes the sink before its electricity state is read. Without a sink, the grid
		/// counts as powered unless its distributor reports NoPower for electricity, and a grid
		/// with no distributor counts as unpowered.
		/// </summary>
		private bool HasPower()
		{
			if (m_resourceSink != null)
			{
				m_resourceSink.Update();
				return m_resourceSink.IsPoweredByType(MyResourceDistributorComponent.ElectricityId);
			}
			return CubeGrid?.GridSystems?.ResourceDistributor != null
				&& CubeGrid.GridSystems.ResourceDistributor.ResourceStateByType(MyResourceDistributorComponent.ElectricityId, true)
				!= MyResourceStateEnum.NoPower;
		}
	}

	/// <summary>
	/// A data-only definition: Init reads the seven fields from the object builder, and
	/// GetObjectBuilder writes the same seven back.
	/// </summary>
	[MyDefinitionType(typeof(MyObjectBuilder_ParticleEntityComponentDefinition))]
	public class MyParticleEntityComponentDefinition : MyComponentDefinitionBase
	{
		public string ParticleEffectName;
		public string DummyName;
		public bool RemoveExistingComponentOnNewInsert;
		public bool ShowParticleEffectInPreview;
		public bool ShowWhenBlockNotWorking;
		public bool ShowWhenBlockNotFunctional;
		public bool ShowWhenBlockNotPowered;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			var particleComponentBuilder = builder as MyObjectBuilder_ParticleEntityComponentDefinition;
			// A builder of another type leaves every field at its default, which is null for the
			// names and false for the flags.
			if (particleComponentBuilder != null)
			{
				ParticleEffectName = particleComponentBuilder.ParticleEffectName;
				DummyName = particleComponentBuilder.DummyName;
				RemoveExistingComponentOnNewInsert = particleComponentBuilder.RemoveExistingComponentOnNewInsert;
				ShowParticleEffectInPreview = particleComponentBuilder.ShowParticleEffectInPreview;
				ShowWhenBlockNotWorking = particleComponentBuilder.ShowWhenBlockNotWorking;
				ShowWhenBlockNotFunctional = particleComponentBuilder.ShowWhenBlockNotFunctional;
				ShowWhenBlockNotPowered = particleComponentBuilder.ShowWhenBlockNotPowered;
			}
		}

		public override MyObjectBuilder_DefinitionBase GetObjectBuilder()
		{
			var builder = (MyObjectBuilder_ParticleEntityComponentDefinition)base.GetObjectBuilder();
			builder.ParticleEffectName = ParticleEffectName;
			builder.DummyName = DummyName;
			builder.RemoveExistingComponentOnNewInsert = RemoveExistingComponentOnNewInsert;
			builder.ShowParticleEffectInPreview = ShowParticleEffectInPreview;
			builder.ShowWhenBlockNotWorking = ShowWhenBlockNotWorking;
			builder.ShowWhenBlockNotFunctional = ShowWhenBlockNotFunctional;
			builder.ShowWhenBlockNotPowered = ShowWhenBlockNotPowered;
			return builder;
		}
	}
}
