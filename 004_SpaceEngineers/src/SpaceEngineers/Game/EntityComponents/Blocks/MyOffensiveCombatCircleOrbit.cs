/*
 * Drives an AI block's movement autopilot in a loop of waypoints around the current enemy, while
 * the base class keeps facing and weapons on that target. On the server, DoLogic builds either a
 * sphere of orbit points or a flat ring at right angles to natural gravity. It wraps each point as
 * a waypoint relative to the enemy entity, rotates the list so the nearest point comes first, and
 * hands the list to AiBlockSystem. m_circleValid caches the built path: changes to distance or
 * gravity mode, a target change, or a foreign waypoint edit clear it through UpdateOrbit, so the
 * next pass rebuilds it. Deserialize parks saved state in m_deserializeBuilder, and
 * OnAddedToContainer applies it, so it must run first. The terminal slider and checkbox read and
 * write the synced settings through static accessors.
 */
using System.Collections.Generic;
using System.Text;
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Utils;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Entities.Planet;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.ModAPI;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilder;
using VRage.Sync;
using VRage.Utils;
using VRageMath;
using VRageRender;
using MathHelper = VRageMath.MathHelper;
using FlightMode = Sandbox.ModAPI.Ingame.FlightMode;
using MyAiBlockType = VRage.Game.ModAPI.MyAiBlockType;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	[MyComponentType(typeof(MyOffensiveCombatCircleOrbit), typeof(IMyOffensiveCombatCircleOrbit), typeof(Sandbox.ModAPI.Ingame.IMyOffensiveCombatCircleOrbit))]
	[MyComponentBuilder(typeof(MyObjectBuilder_OffensiveCombatCircleOrbit), true)]
	public class MyOffensiveCombatCircleOrbit : MyOffensiveWithWeaponsAndFacingCombatComponent, IMyOffensiveCombatCircleOrbit
	{
		/// <summary>
		/// Source of the distance limits, default facing, shooting angle and update interval; used
		/// from Init onward.
		/// </summary>
		private MyOffensiveCombatCircleOrbitDefinition m_componentDefinition;
		/// <summary>
		/// Angular steps per ring. The flat ring has this many points; the orbit builder makes half
		/// this many rings of this many points each.
		/// </summary>
		private const int CIRCLE_POINTS = 24;
		/// <summary>
		/// Metres of clearance added to the autopilot's minimum terrain height before
		/// UpdateWaypointPositions lifts a waypoint.
		/// </summary>
		private const float EXTRA_DISTANCE_FROM_SURFACE = 2f;
		/// <summary>
		/// Non-null only between Deserialize and the end of OnAddedToContainer; while null, the
		/// facing and weapon getters fall back to definition defaults or null.
		/// </summary>
		private MyObjectBuilder_OffensiveCombatCircleOrbit m_deserializeBuilder;

		/// <summary>
		/// Synced both ways so a terminal edit on a client reaches the server; each change fires
		/// MakeCurrentCircleInvalid and rebuilds the path.
		/// </summary>
		private readonly Sync<float, SyncDirection.BothWays> m_circleDistance;
		private readonly Sync<bool, SyncDirection.BothWays> m_circleInPGravity;

		/// <summary>
		/// Set by the first completed enemy search; until then StopOrbiting leaves the autopilot's
		/// waypoints alone.
		/// </summary>
		private bool m_firstSearchCompleted;
		/// <summary>
		/// Starts true so the first StopOrbiting after a search really clears waypoints; DoLogic
		/// sets it again whenever it runs with a target.
		/// </summary>
		private bool m_isOrbiting = true;
		/// <summary>
		/// True only while this component is itself replacing the waypoint list, so
		/// OnMovementWaypointsChanged does not react to its own change.
		/// </summary>
		private bool m_ignoreWaypointsChanged;

		/// <summary>
		/// True while the current waypoint list matches the current target and settings; after
		/// loading it is taken from WasActive, so a saved active path is not rebuilt at once.
		/// </summary>
		private bool m_circleValid;

		public override string ComponentTypeDebugString => "OffensiveCombatCircleOrbit";

		public override void Init(MyComponentDefinitionBase definition)
		{
			base.Init(definition);
			m_componentDefinition = definition as MyOffensiveCombatCircleOrbitDefinition;

			AttackPatternId = m_componentDefinition.UniqueSelectionId;
			m_updateInterval = m_componentDefinition.UpdateInterval;
		}

		protected override Base6Directions.DirectionFlags GetFacingFromObjectBuilder()
		{
			// A pending saved builder wins over the definition default; after OnAddedToContainer
			// clears the builder, only the default is used.
			return m_deserializeBuilder?.FacingPriority ?? m_componentDefinition.DefaultFacing;
		}

		protected override float GetAngleAllowedToShoot()
		{
			return m_componentDefinition.AngleAllowedToShoot;
		}

		public override void OnAddedToContainer()
		{
			base.OnAddedToContainer();

			// The minimum is set before ValidateRange bounds the synced value, so the initial
			// value is always in range.
			m_circleDistance.SetLocalValue(m_componentDefinition.MinimalCircleOrbitDistance);
			m_circleDistance.ValidateRange(m_componentDefinition.MinimalCircleOrbitDistance, m_componentDefinition.MaximalCircleOrbitDistance);

			if (m_deserializeBuilder != null)
			{
				// Saved distances are clamped: with limits 100 to 3000, a saved 5000 becomes 3000.
				m_circleDistance.SetLocalValue(MathHelper.Clamp(m_deserializeBuilder.CircleDistance, m_componentDefinition.MinimalCircleOrbitDistance, m_componentDefinition.MaximalCircleOrbitDistance));
				m_circleInPGravity.SetLocalValue(m_deserializeBuilder.CircleInPGravity);
				m_circleValid = m_deserializeBuilder.WasActive;
				m_facingMode.Value = m_deserializeBuilder.FacingMode;
				// Dropped so later calls to the facing and weapon getters stop using stale saved
				// values.
				m_deserializeBuilder = null;
			}

			m_searchEnemyComponent.SearchComplete += SearchEnemyComponentOnSearchComplete;
			m_circleDistance.ValueChanged += MakeCurrentCircleInvalid;
			m_circleInPGravity.ValueChanged += MakeCurrentCircleInvalid;

			if (Sync.IsServer)
			{
				// Only the server rebuilds orbits in response to waypoint changes by other
				// components.
				AiBlockSystem.MovementWaypointsChanged += OnMovementWaypointsChanged;
			}

			UpdateSbForFlightBlock(null);
		}

		protected override List<long> GetSelectedWeaponsFromOB()
		{
			return m_deserializeBuilder?.SelectedWeapons;
		}

		public override void OnBeforeRemovedFromContainer()
		{
			AiBlockSystem.MovementWaypointsChanged -= OnMovementWaypointsChanged;
			AiBlockSystem.MovementWaypointReached -= AiBlockSystemOnMovementWaypointReached;
			Grid.PositionComp.OnPositionChanged -= PositionCompOnOnPositionChanged;
			if (m_searchEnemyComponent != null)
			{
				m_searchEnemyComponent.SearchComplete -= SearchEnemyComponentOnSearchComplete;
			}
			base.OnBeforeRemovedFromContainer();
		}

		public override void OnCubeGridChanged(MyCubeGrid oldGrid)
		{
			base.OnCubeGridChanged(oldGrid);

			// Handlers move from the old grid's AI system to the new one; the reached handler is
			// re-added here whatever CanWork is.
			oldGrid.GridSystems.AiBlockSystem.MovementWaypointsChanged -= OnMovementWaypointsChanged;
			oldGrid.GridSystems.AiBlockSystem.MovementWaypointReached -= AiBlockSystemOnMovementWaypointReached;

			AiBlockSystem.MovementWaypointsChanged += OnMovementWaypointsChanged;
			AiBlockSystem.MovementWaypointReached += AiBlockSystemOnMovementWaypointReached;
		}

		public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
		{
			var ob = base.Serialize(copy) as MyObjectBuilder_OffensiveCombatCircleOrbit;

			ob.CircleDistance = m_circleDistance.Value;
			ob.CircleInPGravity = m_circleInPGravity.Value;
			ob.FacingPriority = m_facing.Value;
			ob.FacingMode = m_facingMode.Value;
			// Loading this value sets m_circleValid, so a block that was working resumes with its
			// cached path.
			ob.WasActive = CanWork;

			ob.SelectedWeapons = new MySerializableList<long>(m_selectedWeapons.Value);

			return ob;
		}

		public override void Deserialize(MyObjectBuilder_ComponentBase builder)
		{
			base.Deserialize(builder);
			m_deserializeBuilder = builder as MyObjectBuilder_OffensiveCombatCircleOrbit;
		}

		private void SearchEnemyComponentOnSearchComplete(MyEntity obj)
		{
			// Opens the StopOrbiting path and refreshes the flight block status text.
			m_firstSearchCompleted = true;
			UpdateSbForFlightBlock(null);
		}

		protected override void AiBlockSystemOnIsActiveComponentChanged(IMyAiBlockComponent obj)
		{
			base.AiBlockSystemOnIsActiveComponentChanged(obj);
			MyAiBlockComponent aiBlockComponent;
			// Reacts only on the server, while this pattern is selected, the owning AI block is
			// activated and a movement block is active; it then rechecks CanWork and rebuilds and
			// runs the orbit at once.
			if (Sync.IsServer && IsSelected && AiBlockSystem != null && Entity.Components.TryGet(out aiBlockComponent) && aiBlockComponent.IsActivated && AiBlockSystem.HasActiveBlockOfType(MyAiBlockType.Movement, false))
			{
				UpdateCanWork();

				if (IsSelected && CanWork)
				{
					UpdateOrbit();
					DoLogic();
				}
			}
			UpdateSbForFlightBlock(null);
		}

		/// <summary>
		/// When another component replaces the waypoints with something that does not look like a
		/// circle, the orbit is rebuilt to take movement back.
		/// </summary>
		private void OnMovementWaypointsChanged(List<MyAutopilotWaypoint> obj, bool continueOnCurrentCourse, bool continueOnReversedCourse)
		{
			if (!IsSelected)
			{
				return;
			}
			if (m_ignoreWaypointsChanged)
			{
				return;
			}
			if (!CheckWaypoints(obj))
			{
				UpdateOrbit();
			}
		}

		/// <summary>
		/// Treats a list as one of these circles only if it has exactly 24 or 576 entries and all
		/// of them share the first entry's RelatedEntityId; a null list or a null first entry
		/// fails.
		/// </summary>
		private bool CheckWaypoints(List<MyAutopilotWaypoint> obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (obj.Count != CIRCLE_POINTS && obj.Count != CIRCLE_POINTS * CIRCLE_POINTS)
			{
				return false;
			}

			for (int i = 1; i < obj.Count; i++)
			{
				if (obj[0] == null)
				{
					return false;
				}
				if (obj[0].RelatedEntityId != obj[i].RelatedEntityId)
				{
					return false;
				}
			}
			return true;
		}

		protected override void OnSelectedChanged()
		{
			base.OnSelectedChanged();
			if (Entity is MyTerminalBlock terminalblock)
			{
				terminalblock.SetDetailedInfoDirty();
			}

			UpdateSbForFlightBlock(null);
		}

		public void StopFacing()
		{
			AiBlockSystem.SetLookAtPosition(null);
			AiBlockSystem.SetLookAtFacingDirection(Base6Directions.DirectionFlags.None);
		}

		/// <summary>
		/// Shared ValueChanged handler for both synced settings; any change forces a full rebuild.
		/// </summary>
		private void MakeCurrentCircleInvalid(SyncBase obj)
		{
			UpdateOrbit();
		}

		protected override void SearchEnemyComponentOnTargetChanged(MyEntity old, MyEntity neww, bool fromSearch)
		{
			// Rebuilds only when the target appears, disappears or moves to another top-most
			// entity; switching between blocks of one grid keeps the existing path.
			if (old == null || neww == null || old.GetTopMostParent() != neww.GetTopMostParent())
			{
				UpdateOrbit();
			}

			base.SearchEnemyComponentOnTargetChanged(old, neww, fromSearch);

			if (Entity is MyTerminalBlock terminalblock)
			{
				terminalblock.SetDetailedInfoDirty();
			}
			UpdateSbForFlightBlock(null);
		}

		private void UpdateOrbit()
		{
			// Clearing the cache before forcing logic makes DoLogic generate a new waypoint list
			// instead of only height-correcting the current one.
			m_circleValid = false;
			ForceDoLogic();
		}

		private void StopOrbiting()
		{
			// Does nothing before the first search or when not orbiting. Waypoints and look-at are
			// kept only when an approach behaviour is active and no defensive one is.
			if (m_firstSearchCompleted && m_isOrbiting)
			{
				m_ignoreWaypointsChanged = true;
				if (AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Defensive) != null || AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Approach) == null)
				{
					AiBlockSystem.SetMovementWaypoints(new List<MyAutopilotWaypoint>(), false);
					AiBlockSystem.SetLookAtPosition(null);
				}
				m_ignoreWaypointsChanged = false;
				m_isOrbiting = false;
			}
			UpdateSbForFlightBlock(null);
		}

		protected override void OnCanWorkChanged(bool canWork)
		{
			// Removed first so that gaining CanWork again never leaves a second subscription.
			Grid.PositionComp.OnPositionChanged -= PositionCompOnOnPositionChanged;
			if (canWork)
			{
				AiBlockSystem.MovementWaypointReached += AiBlockSystemOnMovementWaypointReached;
				Grid.PositionComp.OnPositionChanged += PositionCompOnOnPositionChanged;
			}
			else
			{
				AiBlockSystem.MovementWaypointReached -= AiBlockSystemOnMovementWaypointReached;
				StopOrbiting();
			}
			base.OnCanWorkChanged(canWork);
		}

		private void AiBlockSystemOnMovementWaypointReached(MyAutopilotWaypoint obj)
		{
			// Each reached waypoint has its terrain clearance rechecked.
			UpdateWaypointPositions();
			UpdateSbForFlightBlock(null);
		}

		/// <summary>
		/// Larger orbits get a looser arrival precision for each waypoint. Example: distance 600
		/// gives 8, 50 gives 2, because the checks use strict greater-than.
		/// </summary>
		private float GetPrecisionMultiplier()
		{
			if (m_circleDistance > 1500)
			{
				return 12f;
			}
			if (m_circleDistance > 1000)
			{
				return 10f;
			}
			if (m_circleDistance > 500)
			{
				return 8f;
			}
			if (m_circleDistance > 250)
			{
				return 6f;
			}
			if (m_circleDistance > 100)
			{
				return 5f;
			}
			if (m_circleDistance > 50)
			{
				return 4f;
			}
			return 2f;
		}

		/// <summary>
		/// Returns offsets from the target, all at radius m_circleDistance. Each ring turns the
		/// start point in 15° steps about the current axis. After every point the axis tilts 0.625°
		/// about Left, so 12 × 24 = 288 points tilt it 180° in total, spreading the rings over a
		/// sphere.
		/// </summary>
		private List<Vector3D> GenerateOrbitPoints()
		{
			Vector3D orbitPoint = new Vector3D(m_circleDistance, 0, 0);
			Vector3D axis = Vector3D.Up;
			QuaternionD oneDegreeRotation = QuaternionD.CreateFromAxisAngle(Vector3D.Left, MathHelper.ToRadians(0.625f));
			List<Vector3D> waypointPositions = new List<Vector3D>();

			for (int i = 0; i < CIRCLE_POINTS / 2; i++)
			{
				for (int j = 0; j < CIRCLE_POINTS; j++)
				{
					QuaternionD rotation = QuaternionD.CreateFromAxisAngle(axis, (float)(MathHelperD.TwoPi * j / CIRCLE_POINTS));

					Vector3D waypointPos = Vector3D.Transform(orbitPoint, rotation);
					axis = Vector3D.Transform(axis, oneDegreeRotation);

					waypointPositions.Add(waypointPos);
				}
			}

			return waypointPositions;
		}

		/// <summary>
		/// The ring lies in the plane at right angles to gravity at the target, or at right angles
		/// to Up when there is no gravity. Its 24 offsets are 15° apart at radius m_circleDistance.
		/// </summary>
		private List<Vector3D> GenerateCirclePoints(Vector3D targetPos)
		{
			Vector3 axis = Vector3.Up;
			Vector3 naturalGravity = MyGravityProviderSystem.CalculateNaturalGravityInPoint(targetPos);
			if (naturalGravity != Vector3.Zero)
			{
				axis = naturalGravity;
			}
			axis.Normalize();
			Vector3 orbitPoint = Vector3.CalculatePerpendicularVector(axis);
			orbitPoint *= m_circleDistance.Value;

			List<Vector3D> waypointPositions = new List<Vector3D>();

			for (int i = 0; i < CIRCLE_POINTS; i++)
			{
				float angle = (float)(MathHelperD.TwoPi * i / CIRCLE_POINTS);
				Quaternion rotation = Quaternion.CreateFromAxisAngle(axis, angle);

				Vector3D waypointPos = Vector3D.Transform(orbitPoint, rotation);
				waypointPositions.Add(waypointPos);
			}

			return waypointPositions;
		}

		public void UpdateWaypointPositions()
		{
			MyAutopilotWaypoint waypoint = AiBlockSystem.GetMovementWaypoint();

			if (waypoint == null)
			{
				return;
			}

			// The offset is reset to its original value first, so lifts from earlier calls do not
			// pile up.
			waypoint.RelatedEntityWorldOffset = waypoint.RelatedEntityWorldOffsetOriginal;

			Vector3D waypointPosition = waypoint.RelativeMatrix.Translation;
			if (MyGravityProviderSystem.IsPositionInNaturalGravity(waypointPosition))
			{
				float distanceFromGround = MyPlanets.Static.GetHeightFromSurface(waypointPosition);
				float minDistanceFromGround = AiBlockSystem.MovementBlockMinHeightAboveTerrain + EXTRA_DISTANCE_FROM_SURFACE;
				// Example: a minimum height of 10 gives a threshold of 12; a waypoint 5 m above
				// ground is pushed 7 m against gravity. A zero or negative threshold skips the
				// lift.
				if (distanceFromGround <= minDistanceFromGround && minDistanceFromGround > 0)
				{
					Vector3 gravityDirection = MyGravityProviderSystem.CalculateNaturalGravityInPoint(waypointPosition);
					gravityDirection.Normalize();
					float offset = minDistanceFromGround - distanceFromGround;

					waypoint.RelatedEntityWorldOffset += -offset * gravityDirection;
				}
			}
		}

		protected override void DoLogic(MyEntity entity)
		{
			if (!Sync.IsServer)
			{
				return;
			}
			if (entity == null)
			{
				return;
			}
			// Any pass with a live target counts as orbiting, even when only the cached path is
			// refreshed.
			m_isOrbiting = true;
			{
				var enemyPos = entity.PositionComp.WorldMatrixRef.Translation;
				var distanceFromTarget = (enemyPos - Entity.WorldMatrix.Translation).LengthSquared();

				AiBlockSystem.SetCustomLookAtInterceptor(GetPredictedPositionInterceptor);

				SetWeaponsShooting(true, distanceFromTarget, m_lastPredictedPosition);

				SetAiBlockFacing();

				// With a valid cache, only the active waypoint's height is corrected; the path is
				// not regenerated.
				if (m_circleValid)
				{
					UpdateWaypointPositions();
					return;
				}

				List<MyAutopilotWaypoint> waypoints = new List<MyAutopilotWaypoint>();

				double minDistanceToWaypoint = double.MaxValue;
				int minWaypointIndex = -1;

				Vector3D ourPos = Entity.WorldMatrix.Translation;

				float multiplier = GetPrecisionMultiplier();

				// The flat ring is used only when the setting is on and the target sits in natural
				// gravity; otherwise the spherical orbit is used.
				var isCircle = true;
				if (m_circleInPGravity)
				{
					var pgravity = MyGravityProviderSystem.CalculateNaturalGravityInPoint(enemyPos);
					if (pgravity != Vector3.Zero)
					{
						isCircle = false;
					}
				}
				var waypointPositions = isCircle ? GenerateOrbitPoints() : GenerateCirclePoints(enemyPos);

				MyPositionAndOrientation realativeOrientation = new MyPositionAndOrientation(MatrixD.Identity);
				for (int i = 0; i < waypointPositions.Count; i++)
				{
					// Each waypoint is tied to the enemy's EntityId with its generated offset, so
					// the loop follows the target as it moves.
					MyAutopilotWaypoint wayPoint = new MyAutopilotWaypoint(Vector3D.Zero, realativeOrientation, entity.EntityId, new MyPositionAndOrientation(MatrixD.Identity), waypointPositions[i]);
					wayPoint.SerializeForCopy = false;
					wayPoint.IsCorrectRotationNeeded = false;
					wayPoint.AdaptiveRotationSpeed = true;
					wayPoint.DistancePrecisionMultiplier = multiplier;

					var matrix = wayPoint.RelatedMatrixCurrent; //init waypoint
					wayPoint.StoppingTimeMultiplier = MyFakes.OFFENSIVEBLOCK_CIRCLEORBIT_STOPPING_TIME_MULTIPLIER;
					waypoints.Add(wayPoint);

					AiBlockSystem.SetPreciseRotation(true);

					// The nearest waypoint is found by squared distance from this block to the
					// waypoint's resolved position.
					double distanceToWaypoint = (ourPos - wayPoint.RelativeMatrix.Translation).LengthSquared();

					if (distanceToWaypoint < minDistanceToWaypoint)
					{
						minDistanceToWaypoint = distanceToWaypoint;
						minWaypointIndex = i;
					}
				}

				// Rotates the list left so the nearest point leads: with 24 points and nearest
				// index 5, the order becomes 5…23, 0…4.
				if (minWaypointIndex != 0)
				{
					for (int i = 0; i < minWaypointIndex; i++)
					{
						waypoints.Add(waypoints[0]);
						waypoints.RemoveAt(0);
					}
				}
				// Only the first waypoint uses a stopping multiplier of 1; the rest keep the
				// MyFakes value set above.
				waypoints[0].StoppingTimeMultiplier = 1f;
				if (MyDebugDrawSettings.ENABLE_DEBUG_DRAW)
				{
					for (int i = 0; i < waypoints.Count - 1; i++)
					{
						MyRenderProxy.DebugDrawLine3D(waypoints[i].RelatedCoordsOriginal, waypoints[(i + 1) % waypoints.Count].RelativeMatrix.Translation, Color.Yellow, Color.Green, true);
					}
				}

				// The flag is raised around the list swap so OnMovementWaypointsChanged skips it,
				// then the path is marked valid until something calls UpdateOrbit.
				m_ignoreWaypointsChanged = true;
				AiBlockSystem.SetMovementWaypoints(waypoints, false);
				AiBlockSystem.SetLookAtPosition(entity.PositionComp.WorldMatrixRef.Translation);
				AiBlockSystem.SetMovementFlightMode(FlightMode.Circle);
				m_ignoreWaypointsChanged = false;
				m_circleValid = true;
			}
		}

		/// <summary>
		/// Falls back to a freshly built definition when the block lacks this component, so the
		/// terminal lambdas always get an object to read.
		/// </summary>
		private static MyOffensiveCombatCircleOrbitDefinition GetDefinition<T>(T b) where T : MyTerminalBlock
		{
			MyOffensiveCombatCircleOrbit circleOrbit;
			if (b.Components.TryGet(out circleOrbit))
			{
				return circleOrbit.m_componentDefinition;
			}

			return new MyOffensiveCombatCircleOrbitDefinition();
		}

		public override void CreateTerminalControls<T>()
		{
			MyTerminalControlSlider<T> circleDistance = new MyTerminalControlSlider<T>("OffensiveCombatCircleOrbit_CircleDistance", MySpaceTexts.OffensiveCombatCircleOrbit_CircleDistance_Title, MySpaceTexts.OffensiveCombatCircleOrbit_CircleDistance_Tooltip);
			// Slider bounds come from the block's definition; the writer shows a whole number of
			// metres.
			circleDistance.SetLimits((T b) => GetDefinition(b).MinimalCircleOrbitDistance, (T b) => GetDefinition(b).MaximalCircleOrbitDistance);
			circleDistance.DefaultValueGetter = (T b) => GetDefinition(b).DefaultCircleOrbitDistance;
			circleDistance.Getter = GetCircleRange;
			// Writing the synced value fires ValueChanged, which rebuilds the orbit.
			circleDistance.Setter = SetCircleRange;
			circleDistance.Writer = (b, result) => result.AppendDecimal(GetCircleRange(b), 0).Append(" m");
			circleDistance.Visible = IsVisible<T, MyOffensiveCombatCircleOrbit>;
			circleDistance.EnableActions();
			MyTerminalControlFactory.AddControl(circleDistance);

			MyTerminalControlCheckbox<T> circleInPGravity = new MyTerminalControlCheckbox<T>("OffensiveCombatCircleOrbit_CircleInPGravity", MySpaceTexts.OffensiveCombatCircleOrbit_CircleInPGravity_Title, MySpaceTexts.OffensiveCombatCircleOrbit_CircleInPGravity_Tooltip);
			circleInPGravity.Getter = GetCircleInPGravity;
			circleInPGravity.Setter = SetCircleInPGravity;
			circleInPGravity.Visible = IsVisible<T, MyOffensiveCombatCircleOrbit>;
			circleInPGravity.EnableAction();
			MyTerminalControlFactory.AddControl(circleInPGravity);

			MyTerminalControlSeparator<T> separator = new MyTerminalControlSeparator<T>();
			separator.Visible = IsVisible<T, MyOffensiveCombatCircleOrbit>;
			MyTerminalControlFactory.AddControl(separator);

			CreateFacingTerminalControls<T, MyOffensiveCombatCircleOrbit>("CircleOrbit");
			CreateWeaponTerminalControls<T, MyOffensiveCombatCircleOrbit>("CircleOrbit");
		}

		/// <summary>
		/// Reports 0 for blocks without this component.
		/// </summary>
		private static float GetCircleRange<T>(T b) where T : MyTerminalBlock
		{
			MyOffensiveCombatCircleOrbit circleOrbit;
			if (b.Components.TryGet(out circleOrbit))
			{
				return circleOrbit.m_circleDistance;
			}

			return 0f;
		}

		private static void SetCircleRange<T>(T b, float value) where T : MyTerminalBlock
		{
			MyOffensiveCombatCircleOrbit circleOrbit;
			if (b.Components.TryGet(out circleOrbit))
			{
				circleOrbit.m_circleDistance.Value = value;
			}
		}

		private static bool GetCircleInPGravity<T>(T b) where T : MyTerminalBlock
		{
			MyOffensiveCombatCircleOrbit circleOrbit;
			if (b.Components.TryGet(out circleOrbit))
			{
				return circleOrbit.m_circleInPGravity;
			}
			return false;
		}

		private static void SetCircleInPGravity<T>(T b, bool value) where T : MyTerminalBlock
		{
			MyOffensiveCombatCircleOrbit circleOrbit;
			if (b.Components.TryGet(out circleOrbit))
			{
				circleOrbit.m_circleInPGravity.Value = value;
			}
		}

		private void UpdateSbForFlightBlock(SyncBase obj)
		{
			// Server only, with an enemy and an activated AI block. The name shown is the enemy
			// grid's display name for a block, else the enemy's display name, else its Name. An
			// empty name leaves the status text empty, and that empty text still replaces the
			// previous one.
			if (Sync.IsServer && HasEnemy)
			{
				var ownerEntity = Entity as MyCubeBlock;
				MyAiBlockComponent aiBlockComponent;
				if (ownerEntity != null && Entity.Components.TryGet(out aiBlockComponent) && aiBlockComponent.IsActivated)
				{
					var state = new StringBuilder();

					string name = "";
					var blockEnemy = Enemy as MyCubeBlock;
					if (blockEnemy != null)
					{
						name = blockEnemy.CubeGrid.DisplayName;
					}
					else if (!string.IsNullOrEmpty(Enemy.DisplayName))
					{
						name = Enemy.DisplayName;
					}
					else
					{
						name = Enemy.Name;
					}
					if (!string.IsNullOrEmpty(name))
					{
						state.AppendFormat(MySpaceTexts.FlightBlock_Circle_StatusMessage_Circling, name);
					}

					ownerEntity.CubeGrid.GridSystems.AiBlockSystem.FlightBlockAditionalDetailInfo = state;
				}
			}
		}

		public override MyStringId AttackPatternName { get { return MySpaceTexts.OffensiveCombatCircleOrbit_PatternName; } }
		public override MyStringId AttackPatternTooltip { get { return MySpaceTexts.CombatBlock_Tooltip_Circle; } }

		/// <summary>
		/// The setter goes through the synced value, so scripts changing it trigger the same
		/// rebuild as the terminal.
		/// </summary>
		public float CircleDistance { get { return m_circleDistance; } set { m_circleDistance.Value = value; } }
		public bool CircleInPGravity { get { return m_circleInPGravity; } set { m_circleInPGravity.Value = value; } }
		public bool IsOrbiting { get { return m_isOrbiting; } }
	}
}
