/*
 * Connects an autopilot pathfinding object to the session lifecycle and exposes it to other code
 * through the service manager. The component registers itself as the
 * IMyPathfindingSessionComponent service when it is constructed and removes that service on
 * unload. It forwards before-start, per-frame and unload calls to the pathfinding object.
 * FindAvoidPath resolves a start vertex and an end vertex, then searches for a path using only
 * vertices a ship of the given radius may pass through. Debug drawing happens only when both debug
 * flags are set.
 */
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Engine.Utils;
using Sandbox.Game.AI.Pathfinding;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.SessionComponents;
using Sandbox.Graphics.GUI;
using Sandbox.ModAPI;
using VRage;
using VRage.Algorithms;
using VRage.Game;
using VRage.Game.AI;
using VRage.Game.Components;
using VRage.Game.Components.Session;
using VRage.Library.Collections;
using VRage.ModAPI;
using VRage.Network;
using VRage.Serialization;
using VRageMath;
using VRageRender;

namespace SpaceEngineers.Game.SessionComponents
{
	[MySessionComponentDescriptor(MyUpdateOrder.AfterSimulation, 333,  typeof(MyObjectBuilder_AutopilotPathfindingComponent))]
	public class MyAutopilotPathfindingComponent : MySessionComponentBase, IMyPathfindingSessionComponent
	{
		private MyAutopilotPathfinding m_pathfinding = new MyAutopilotPathfinding();

		public MyAutopilotPathfindingComponent()
		{
			// Registration happens in the constructor, before Init runs, and UnloadData removes
			// the service, so lookups of the interface resolve to this instance for the whole
			// session.
			MyServiceManager.Instance.AddService<IMyPathfindingSessionComponent>(this);
		}

		public override void Init(MyObjectBuilder_SessionComponent sessionComponent)
		{
			base.Init(sessionComponent);
		}

		public override void InitFromDefinition(MySessionComponentDefinition definition)
		{
			base.InitFromDefinition(definition);
		}

		public override void BeforeStart()
		{
			base.BeforeStart();
			m_pathfinding.UpdateBeforeStart();
		}

		public override void UpdateAfterSimulation()
		{
			base.UpdateAfterSimulation();
			m_pathfinding.UpdateAfterSimulation();
		}

		protected override void UnloadData()
		{
			base.UnloadData();
			m_pathfinding.UnloadData();
			MyServiceManager.Instance.RemoveService<IMyPathfindingSessionComponent>();
		}

		public override void Draw()
		{
			base.Draw();
			// Both the global debug-draw switch and the pathfinding debug flag must be on;
			// otherwise Draw does nothing beyond the base call.
			if (MyDebugDrawSettings.ENABLE_DEBUG_DRAW && MyFakes.SHOW_PATHFINDING_CA_DEBUG)
			{
				// The debug drawing is handed to MySandboxGame.Static.Invoke under a label instead
				// of being called directly from Draw.
				MySandboxGame.Static.Invoke(delegate
				{
					m_pathfinding.DebugDraw();
				}, "PathFinding Debug");
			}
		}

		/// <summary>
		/// Returns null with a failure state when either endpoint cannot be snapped to a vertex; in
		/// that case the state is the value TryGetClosestVertex reported. When both endpoints
		/// resolve, the Successfull state is replaced by PathFound or PathNotFound.
		/// </summary>
		public MyPath<MyPathVertex> FindAvoidPath(IMyEntity entity, Vector3D startPosition, Vector3D endPosition, float shipRadius, out MyAutopilotPathfindingState state)
		{
			MyAutopilotPathfindingState pathState = m_pathfinding.TryGetClosestVertex(entity, startPosition, endPosition, shipRadius, out MyPathVertex startVertex);
			if (pathState == MyAutopilotPathfindingState.Successfull)
			{
				// The arguments are swapped so that the end vertex is looked up relative to the
				// start position, mirroring the lookup for the start vertex.
				pathState = m_pathfinding.TryGetClosestVertex(entity, endPosition, startPosition, shipRadius, out MyPathVertex endVertex);
				if (pathState == MyAutopilotPathfindingState.Successfull)
				{
					// A vertex is passable when its radius is 0 or at least the ship radius, it is
					// enabled, and it is not in use. For example, with shipRadius 10, a vertex of
					// radius 8 is skipped, while vertices of radius 0 or 12 are allowed.
					MyPath<MyPathVertex> result = m_pathfinding.FindPath(startVertex, endVertex, (MyPathVertex vertex) => (vertex.Radius == 0f || vertex.Radius >= shipRadius) && vertex.IsEnabled && !vertex.IsUsed);
					if (MyDebugDrawSettings.ENABLE_DEBUG_DRAW && MyFakes.SHOW_PATHFINDING_CA_DEBUG)
					{
						MyRenderProxy.DebugDrawSphere(startVertex.WorldPosition, 2f, Color.Red, 1f, depthRead: true, smooth: false);
						MyRenderProxy.DebugDrawSphere(endVertex.WorldPosition, 2f, Color.Red, 1f, depthRead: true, smooth: false);
					}
					if (result != null)
					{
						state = MyAutopilotPathfindingState.PathFound;
						return result;
					}
					// Here result is null, so this returns null together with PathNotFound.
					state = MyAutopilotPathfindingState.PathNotFound;
					return result;
				}
				state = pathState;
				return null;
			}
			state = pathState;
			return null;
		}
	}
}
