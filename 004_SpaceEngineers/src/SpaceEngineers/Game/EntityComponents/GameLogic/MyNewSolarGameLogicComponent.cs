/*
 * Computes a solar block's output fraction, MaxOutput, from three factors. These are how directly
 * the panel faces the sun, the share of its sample points (pivots) not blocked, and a weather
 * multiplier. Every 100th frame, if the grid has physics and the block is working and not
 * occluded, one background job starts. ComputeSunAngle takes the dot product and casts a ray from
 * one pivot toward the sun, and OnRayCastCompleted marks whether that pivot is lit.
 * OnSunAngleComputed, queued through MySandboxGame.Static.Invoke, then sets MaxOutput and moves to
 * the next pivot. Only one pivot is tested per job, so the lit count mixes results from several
 * cycles. Initialize must run before the updates.
 */
#region Using

using System;
using System.Diagnostics;
using System.Collections.Generic;
using VRage.Entity;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Game.Entity;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ModAPI.Ingame.Utilities;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.ObjectBuilders;
using VRage.Utils;
using VRageMath;
using VRageRender;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Engine.Physics;
using Sandbox.Engine.Utils;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Lights;
using Sandbox.Game.Localization;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using Sandbox.Game.WorldEnvironment.Modules;
using Sandbox.ModAPI;
using Sandbox.Common;
using Sandbox.Game.Definitions;
using Sandbox.Game.Entities;
using SpaceEngineers.Game.GUI;
using Sandbox.Engine.Physics;
using Sandbox.Engine.Utils;
using Sandbox.Game.Gui;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using VRage.Audio;
using VRage.Game;
using VRage.Game.Entity;
using Sandbox;
using Sandbox.Common;
using Sandbox.Engine.Physics;
using Sandbox.Game.Entities;
using VRage.Game;
using VRage.Game.ModAPI;
using VRage.Utils;
using ParallelTasks;

#endregion

namespace SpaceEngineers.Game.EntityComponents.GameLogic
{
	using Sandbox.Game.GameSystems.BankingAndCurrency;

	[MyComponentType(typeof(MyNewSolarGameLogicComponent))]
	[MyComponentBuilder(typeof(MyObjectBuilder_NewSolarGameLogicComponent), true)]
	[MyEntityDependencyType(typeof(IMyFunctionalBlock))]
	public class MyNewSolarGameLogicComponent : MyGameLogicComponent, IMySolarPanelComponent
	{
		/// <summary>
		/// The delegates are created once in the constructor, so each cycle reuses them instead of
		/// allocating new delegate objects.
		/// </summary>
		private readonly Action m_computeSunAngleFunc;
		private readonly Action<List<MyPhysics.HitInfo>> m_onRayCastCompletedFunc;
		private readonly Action m_onSunAngleComputedFunc;

		/// <summary>
		/// The same hit list is reused for every ray cast.
		/// </summary>
		private readonly List<MyPhysics.HitInfo> m_hitList = new List<MyPhysics.HitInfo>();
		private          float                   m_angleToSun;

		/// <summary>
		/// Index of the pivot, or the pivot pair when two-sided, being tested in the current job.
		/// </summary>
		private byte                         m_currentPivot;
		private VRageMath.Vector3D           m_from;
		private bool                         m_initialized;
		private bool                         m_isTwoSided;
		private int                          m_iteration;
		private float                        m_maxOutput;
		private IMySolarOccludable           m_occludable;
		private VRageMath.Vector3[]          m_pivots;
		/// <summary>
		/// Holds one flag per pivot, or per pair when two-sided. Flags keep their values from
		/// earlier cycles until that pivot is tested again.
		/// </summary>
		private bool[]                       m_pivotsInSun;
		private int                          m_pivotsInSunCount;
		private float                        m_solarModifier = 1f;
		private MyFunctionalBlock            m_solarBlock;
		private VRageMath.Vector3D           m_to;
		private MyNewSolarGameLogicComponentDefinition m_componentDefinition;
		/// <summary>
		/// Set when a job starts and cleared in OnSunAngleComputed, so a new job cannot start while
		/// one is still running.
		/// </summary>
		private bool m_isBackgroundProcessing;

		public MyNewSolarGameLogicComponent()
		{
			m_computeSunAngleFunc     = ComputeSunAngle;
			m_onSunAngleComputedFunc  = OnSunAngleComputed;
			m_onRayCastCompletedFunc  = OnRayCastCompleted;
		}

		public float MaxOutput
		{
			get { return m_maxOutput; }
			private set
			{
				// Subscribers to OnProductionChanged are notified only when the value actually
				// changes.
				if (m_maxOutput == value)
					return;

				m_maxOutput = value;
				OnProductionChanged.InvokeIfNotNull();
			}
		}

		private VRageMath.Vector3 PanelOrientation { get; set; }

		private int PivotAmount
		{
			// Two-sided panels store pivots as consecutive pairs, and one member of each pair is
			// chosen per test. So 8 positions count as 4 pivots.
			get { return (m_isTwoSided ? m_pivots.Length / 2 : m_pivots.Length); }
		}

		public event Action OnProductionChanged;

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			m_componentDefinition = definition as MyNewSolarGameLogicComponentDefinition;
		}

		public void Initialize(VRageMath.Vector3 panelOrientation, bool isTwoSided, VRageMath.Vector3[] positions, MyFunctionalBlock solarBlock)
		{
			m_initialized = true;

			PanelOrientation = panelOrientation;
			m_isTwoSided     = isTwoSided;
			m_solarBlock     = solarBlock;
			m_occludable     = MySolarOcclusionSystem.GetSolarOccludable(solarBlock);

			// Positions are scaled by 2.5 for large blocks and 0.5 for small ones. For example,
			// (1,0,0) becomes (2.5,0,0) on a large block.
			var multipliyer = (m_solarBlock.BlockDefinition.CubeSize == MyCubeSize.Large ? 2.5f : 0.5f);
			// Two-sided panels get one flag per pair. An odd length rounds down, so 7 positions
			// give 3 flags.
			m_pivotsInSun = isTwoSided ? new bool[positions.Length / 2] : new bool[positions.Length];
			m_pivots = new VRageMath.Vector3[positions.Length];
			for (int i = 0; i < positions.Length; i++)
			{
				m_pivots[i] = positions[i] * multipliyer;
			}

			// Turns on the 100th-frame updates, which rely on m_solarBlock and the pivots set
			// above.
			NeedsUpdate |= MyEntityUpdateEnum.EACH_100TH_FRAME;
		}

		public override void OnAddedToScene()
		{
			base.OnAddedToScene();

			// Without a definition nothing is initialized here, and no 100-frame updates are
			// requested.
			if (m_componentDefinition == null)
				return;
			
			Initialize(m_componentDefinition.PanelOrientation, m_componentDefinition.IsTwoSided, m_componentDefinition.Pivots, Entity as MyFunctionalBlock);
		}

		public override void UpdateAfterSimulation100()
		{
			base.UpdateAfterSimulation100();

			// Per-frame updates exist only for the debug drawing in UpdateBeforeSimulation. They
			// are switched on or off each cycle to follow the debug settings.
			if (MyDebugDrawSettings.ENABLE_DEBUG_DRAW && MyDebugDrawSettings.DEBUG_DRAW_SOLAR_BLOCKS)
				NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
			else
				NeedsUpdate &= (~MyEntityUpdateEnum.EACH_FRAME);

			// With no physics on the grid, the method returns and MaxOutput keeps its last value.
			if (m_solarBlock.CubeGrid.Physics == null)
				return;

			// A block that is not working, or is occluded, gets zero output at once, and no job is
			// started.
			if (!m_solarBlock.IsWorking)
			{
				MaxOutput = 0f;
				return;
			}

			if (m_occludable != null && m_occludable.IsSolarOccluded)
			{
				MaxOutput = 0f;
				return;
			}

			if (!m_isBackgroundProcessing)
			{
				m_isBackgroundProcessing = true;
				// Pivots are visited round-robin from the iteration count. For a two-sided panel
				// with 6 positions there are 3 pairs, so iteration 7 tests pair 7%3 = 1.
				m_currentPivot           = (byte)(m_iteration % m_pivots.Length);
				if (m_isTwoSided)
					m_currentPivot = (byte)(m_iteration % (m_pivots.Length / 2));

				ParallelTasks.Parallel.Start(m_computeSunAngleFunc, WorkPriority.Normal);
			}

			// The weather multiplier is read every cycle, even while a job runs, and is used by
			// the next OnSunAngleComputed.
			m_solarModifier = MySession.Static.GetComponent<MySectorWeatherComponent>().GetSolarMultiplier(Entity.PositionComp.GetPosition());
		}

		public override void UpdateBeforeSimulation()
		{
			base.UpdateBeforeSimulation();

			if (!MyDebugDrawSettings.ENABLE_DEBUG_DRAW || !MyDebugDrawSettings.DEBUG_DRAW_SOLAR_BLOCKS)
				return;

			var worldMatrix = m_solarBlock.WorldMatrix;
			var color = Color.Aqua;
			MyRenderProxy.DebugDrawText3D(m_solarBlock.WorldMatrix.Translation, string.Format("Angle: {0}", (int) (m_angleToSun*100f)), color, 0.66f, false);
			MyRenderProxy.DebugDrawText3D(m_solarBlock.WorldMatrix.Translation + m_solarBlock.WorldMatrix.Right, string.Format("In Sun: {0}/{1}", m_pivotsInSunCount, PivotAmount), color, 0.66f, false);
			for (int i = 0; i < PivotAmount; i++)
			{
				// When two-sided, this is the index of the first member of the pair.
				var index = i*(m_isTwoSided ? 2 : 1);
				var pos = worldMatrix.Translation + worldMatrix.Right*m_pivots[index].X + worldMatrix.Up*m_pivots[index].Y + worldMatrix.Forward*m_pivots[index].Z;

				if (m_isTwoSided)
				{
					var pos2 = worldMatrix.Translation + worldMatrix.Right*m_pivots[index + 1].X + worldMatrix.Up*m_pivots[index + 1].Y + worldMatrix.Forward*m_pivots[index + 1].Z;
					// The point 100 units toward the sun from the block. The pair member nearer to
					// it is the one drawn, matching the one ComputeSunAngle tests.
					var px = worldMatrix.Translation + MySector.DirectionToSunNormalized*100f;

					if ((pos2 - px).LengthSquared() < (pos - px).LengthSquared())
						pos = pos2;
				}

				// Lit pivots are drawn green and shadowed ones red, with a yellow point on the
				// pivot being tested.
				var pivotColor = (m_pivotsInSun[i] ? Color.Green : Color.Red);
				MyRenderProxy.DebugDrawLine3D(pos, pos + MySector.DirectionToSunNormalized*5f, pivotColor, pivotColor, false);

				if (i == m_currentPivot)
					MyRenderProxy.DebugDrawPoint(pos, Color.Yellow, false);
			}
		}

		private void ComputeSunAngle()
		{
			var worldMatrix = m_solarBlock.WorldMatrix;
			// PanelOrientation is in block space, so it is rotated into world space before the dot
			// product with the sun direction. With unit vectors this is the cosine: 1 when facing
			// the sun, negative when facing away.
			var panelOrientation = (Vector3)Vector3.Transform(PanelOrientation, worldMatrix.GetOrientation());
			m_angleToSun = Vector3.Dot(panelOrientation, MySector.DirectionToSunNormalized);
			// A single-sided panel facing away, or a non-functional block, skips the ray cast. The
			// pivot flags are left unchanged, and processing goes straight to OnSunAngleComputed.
			if ((m_angleToSun < 0f && !m_isTwoSided) || !m_solarBlock.IsFunctional)
			{
				MySandboxGame.Static.Invoke(m_onSunAngleComputedFunc, "SolarGameLogic:OnSunAngleComputed");
				return;
			}

			// On the dark side every flag is cleared and the count becomes 0, so the output
			// multiplies to zero.
			if (MySectorWeatherComponent.IsOnDarkSide(worldMatrix.Translation))
			{
				for (int i = 0; i < m_pivotsInSun.Length; i++)
					m_pivotsInSun[i] = false;

				m_pivotsInSunCount = 0;
				MySandboxGame.Static.Invoke(m_onSunAngleComputedFunc, "SolarGameLogic:OnSunAngleComputed");
				return;
			}

			int index = m_currentPivot*(m_isTwoSided ? 2 : 1);
			VRageMath.Vector3D pos1 = worldMatrix.Translation;
			pos1 += worldMatrix.Right*m_pivots[index].X + worldMatrix.Up*m_pivots[index].Y + worldMatrix.Forward*m_pivots[index].Z;

			if (m_isTwoSided)
			{
				var pos2 = worldMatrix.Translation;
				pos2 += worldMatrix.Right*m_pivots[index + 1].X + worldMatrix.Up*m_pivots[index + 1].Y + worldMatrix.Forward*m_pivots[index + 1].Z;
				var px = worldMatrix.Translation + MySector.DirectionToSunNormalized*100f;

				// Of the pair, only the pivot nearer the sun-side point is tested.
				if ((pos2 - px).LengthSquared() < (pos1 - px).LengthSquared())
					pos1 = pos2;
			}

			// The ray runs from 100 units toward the sun back down to the pivot.
			m_from = pos1 + MySector.DirectionToSunNormalized*100f;
			m_to = pos1;
			MyPhysics.CastRayParallel(ref m_to, ref m_from, m_hitList, 15, m_onRayCastCompletedFunc);
		}

		private void OnRayCastCompleted(List<MyPhysics.HitInfo> hits)
		{
			// The pivot is assumed lit until a hit shows otherwise.
			m_pivotsInSun[m_currentPivot] = true;

			foreach (var hitInfo in hits)
			{
				var entity = hitInfo.HkHitInfo.GetHitEntity();

				// A hit on any entity other than the block's own grid puts this pivot in shadow.
				if (entity != m_solarBlock.CubeGrid)
				{
					m_pivotsInSun[m_currentPivot] = false;
					break;
				}

				var grid = entity as MyCubeGrid;

				Debug.Assert(grid != null);
				if (grid == null)
					continue;

				// For hits on its own grid, the ray finds the block it passes through. Any block
				// other than this solar block casts the shadow.
				var rayCastOutput = grid.RayCastBlocks(m_from, m_to);

				if (rayCastOutput.HasValue)
				{
					var slimBlock = grid.GetCubeBlock(rayCastOutput.Value);
					if (slimBlock != m_solarBlock.SlimBlock)
					{
						m_pivotsInSun[m_currentPivot] = false;
						break;
					}
				}
			}

			// Recounts every flag, including results left from earlier cycles.
			m_pivotsInSunCount = 0;
			foreach (var inSun in m_pivotsInSun)
				if (inSun) m_pivotsInSunCount++;

			MySandboxGame.Static.Invoke(m_onSunAngleComputedFunc, "SolarGameLogic:OnSunAngleComputed");
		}

		private void OnSunAngleComputed()
		{
			m_isBackgroundProcessing = false;

			// Output is zero for a single-sided panel facing away, or for a disabled block. These
			// early returns do not advance m_iteration, so the same pivot is tested again next
			// cycle.
			if ((m_angleToSun < 0f && !m_isTwoSided) || !m_solarBlock.Enabled)
			{
				MaxOutput = 0f;
				return;
			}

			float angle = m_angleToSun;
			if (angle < 0f)
			{
				if (m_isTwoSided)
					angle = Math.Abs(angle);
				else
					angle = 0f;
			}
			// For example, an angle of 0.8 with 3 of 4 pivots lit and a modifier of 1 gives
			// 0.8*0.75 = 0.6. A two-sided panel at -0.5 uses 0.5 instead.
			angle *= (float)m_pivotsInSunCount / PivotAmount;
			angle *= m_solarModifier;

			MaxOutput = angle;
			m_iteration++;
		}
	}
}
