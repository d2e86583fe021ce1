/*
 * Runs the server side of grid storage: it queues requests to store or retrieve grids, keeps
 * metadata for each stored grid keyed by its Guid, and keeps a per-identity queue of timed
 * retrieval orders. StoreGrid and RetrieveGrid only enqueue requests. Each UpdateAfterSimulation
 * counts down the head order of every client queue, auto-deploys expired orders through
 * ProcessOrder (which calls RetrieveGrid), reports finished stores, and dispatches the oldest
 * request. Grids that were stored are closed in the following UpdateBeforeSimulation. Init
 * restores state from the saved object builder and reconciles it with the storage files on a
 * background task, and GetObjectBuilder writes the state back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ParallelTasks;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.Entity.UseObject;
using VRage.Game.ModAPI;
using VRage.Groups;
using VRage.ModAPI;
using VRage.Network;
using VRage.Utils;
using VRageMath;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Networking;
using Sandbox.Engine.Utils;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.EntityComponents.Interfaces;
using Sandbox.Game.GameSystems;
using Sandbox.Game.GUI;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using Sandbox.Game.World.Generator;
using Sandbox.ModAPI;
using VRage.Serialization;
using VRage.EOS;
using Sandbox.Game.SessionComponents;
using Sandbox.Definitions.GUI;

namespace SpaceEngineers.Game.SessionComponents
{
	/// <summary>
	/// Both update phases are used: BeforeSimulation closes grids that have been stored, and
	/// AfterSimulation runs the countdowns and the request dispatch.
	/// </summary>
	[MySessionComponentDescriptor(MyUpdateOrder.BeforeSimulation | MyUpdateOrder.AfterSimulation, 504, typeof(MyObjectBuilder_GridsStorageSessionComponent), null, true)]
	public class MyGridsStorageSessionComponent : MySessionComponentBase
	{
		/// <summary>
		/// FIFO of pending store and retrieve requests. Only one is dequeued per
		/// UpdateAfterSimulation, so requests run one at a time across ticks.
		/// </summary>
		private readonly Queue<StorageRequestBase> m_requests = new Queue<StorageRequestBase>();
		/// <summary>
		/// Key - stored grid id
		/// </summary>
		private readonly Dictionary<Guid, MyStoredGridData> m_storedGridsData = new Dictionary<Guid, MyStoredGridData>();

		/// <summary>
		/// Keyed by client identity id. Only the head order of each queue counts down, and the
		/// entry also carries that client's auto-deploy flag.
		/// </summary>
		private readonly Dictionary<long, UserData> m_clientOrders =
			new Dictionary<long, UserData>();

		/// <summary>
		/// Removals are deferred because CleanupClientData can run while UpdateAfterSimulation is
		/// enumerating m_clientOrders (ProcessOrder to RemoveOrder), and removing an entry then
		/// would break the enumeration.
		/// </summary>
		private readonly HashSet<long> m_queuesToRemove = new HashSet<long>();
		/// <summary>
		/// Filled during StoreRequest.Dispatch in AfterSimulation and drained in the next
		/// BeforeSimulation.
		/// </summary>
		private readonly Queue<MyCubeGrid> m_gridsToClose = new Queue<MyCubeGrid>();
		/// <summary>
		/// Store requests whose grids were saved. They are notified of SUCCESS in the next
		/// UpdateAfterSimulation, which comes after the BeforeSimulation that closes their grids.
		/// </summary>
		private readonly Queue<StoreRequest> m_requestsToConclude = new Queue<StoreRequest>();

		/// <summary>
		/// Auto-deploy state used for new UserData entries and for clients that have no entry.
		/// </summary>
		private const bool AD_DEFAULT_STATE = true;
		/// <summary>
		/// Range passed to LoadGrid when the caller is not in precise placement mode.
		/// </summary>
		private const float MAX_SPAWN_DISTANCE = 200;
		/// <summary>
		/// Set only when the background reconciliation started in Init completes. Until then
		/// UpdateAfterSimulation does nothing, so countdowns and queued requests wait. Because Init
		/// returns early on clients or with a zero per-player limit, it stays false in those cases.
		/// </summary>
		private bool m_dataReady;
		/// <summary>
		/// Scratch set borrowed through MyUtils.ReuseCollection by CleanUpMetaData.
		/// </summary>
		private HashSet<Guid> m_guidBuffer;

		/// <summary>
		/// Stopwatch timestamp of the previous UpdateAfterSimulation. Zero means no update has run
		/// yet, so the first elapsed delta is 0.
		/// </summary>
		private long m_startTicks;
		/// <summary>
		/// Milliseconds per Stopwatch tick. With a Frequency of 10,000,000 the factor is 0.0001, so
		/// 160,000 ticks convert to 16 ms.
		/// </summary>
		private static readonly double m_stopwatchMsFrequency = 1000d / Stopwatch.Frequency;

		/// <summary>
		/// Scratch set filled by FetchGrids while a store request is dispatched.
		/// </summary>
		private HashSet<IMyEntity> m_linkedGridsBuffer;

		/// <summary>
		/// Carries the storage file details from the worker thread back to the completion callback
		/// on the main thread.
		/// </summary>
		private class GridDetailsWorkData : WorkData
		{
			public Dictionary<Guid, MyObjectBuilder_SavedGridDetails> Details;
		}

		/// <summary>
		/// Per-client state. An entry holding no orders and the default auto-deploy value carries
		/// nothing and is scheduled for removal by CleanupClientData.
		/// </summary>
		private class UserData
		{
			public Queue<MyGridRetrievalOrder> Orders = new Queue<MyGridRetrievalOrder>();
			public bool AutoDeploy = AD_DEFAULT_STATE;
		}

		/// <summary>
		/// Shared state of a queued request. Dispatch is called once from UpdateAfterSimulation,
		/// and Notify runs the optional callback before subclasses forward the result to the caller
		/// proxy.
		/// </summary>
		private abstract class StorageRequestBase
		{
			protected readonly IMyGridStorageProxy m_caller;
			protected readonly ulong? m_callerEndpointId;
			private readonly Action<MyGridStorageRequestResult> m_callback;

			protected StorageRequestBase(IMyGridStorageProxy caller, ulong? callerEndpointId,
				Action<MyGridStorageRequestResult> callback)
			{
				m_caller = caller;
				m_callerEndpointId = callerEndpointId;
				m_callback = callback;
			}

			public abstract void Dispatch(MyGridsStorageSessionComponent context);

			public virtual void Notify(MyGridStorageRequestResult res)
			{
				// A null callback is allowed, and then only the proxy is informed.
				m_callback?.Invoke(res);
			}
		}

		private class StoreRequest : StorageRequestBase
		{
			public MyCubeGrid GridToStore;
			public MyStoredGridData GridData;
			public string Name;

			public StoreRequest(IMyGridStorageProxy caller, ulong? callerEndpointId, Action<MyGridStorageRequestResult> callback)
				: base(caller, callerEndpointId, callback)
			{
			}

			/// <summary>
			/// A null id from StoreGrid means the save failed. In that case no metadata is recorded
			/// and no grid is closed.
			/// </summary>
			public override void Dispatch(MyGridsStorageSessionComponent context)
			{
				var (id, savedGridDetails) =
					MyGridStorageHelper.Instance.StoreGrid(GridToStore, Name, overrideSaveAsId: true);
				if (id.HasValue)
				{
					string playerName = null;
					// Without an endpoint the player name stays null and is logged as empty.
					if (m_callerEndpointId != null)
					{
						long authorIdentityId = MySession.Static.Players.TryGetIdentityId(m_callerEndpointId.Value);
						playerName = MySession.Static.Players.TryGetIdentity(authorIdentityId)?.DisplayName;
					}

					MyLog.Default.Log(MyLogSeverity.Info,
						$"'{GridToStore.DisplayName}' ({GridToStore.EntityId}) was stored by '{playerName}'");

					// The transpose of the caller's world matrix is used as its inverse rotation,
					// and TransformNormal ignores translation, so the offset is expressed in the
					// caller's local axes. Example: a caller at (10,0,0) with identity orientation
					// and a grid at (15,2,0) give a relative position of (5,2,0).
					MyStoredGridData data = GridData;
					MatrixD casterWorldMatrix = m_caller.GetWorldMatrix();
					MatrixD localMatrix = MatrixD.Transpose(casterWorldMatrix);
					Vector3D relative = Vector3D.TransformNormal(GridToStore.PositionComp.GetPosition() - casterWorldMatrix.Translation, localMatrix);
					data.RelativePosition = relative;

					// Orientation relative to the caller. RetrieveRequest multiplies it back by
					// the caller's current rotation.
					MatrixD orMatrix = GridToStore.PositionComp.WorldMatrix.GetOrientation() * localMatrix;
					data.Orientation = Quaternion.CreateFromRotationMatrix(ref orMatrix);

					data.StorageEntityPosition = casterWorldMatrix.Translation;
					data.SavedGridDetails = savedGridDetails;
					// Dictionary.Add throws if this id is already tracked.
					context.m_storedGridsData.Add(id.Value, data);

					// Collects the root grid and every grid in its logical group. They are queued
					// for closing in the next tick instead of being closed in the middle of the
					// update.
					using(var token = MyUtils.ReuseCollection(ref context.m_linkedGridsBuffer))
					{
						context.FetchGrids(GridToStore);
						foreach (var e in context.m_linkedGridsBuffer)
						{
							if (e is MyCubeGrid grid)
								context.m_gridsToClose.Enqueue(grid);
						}
					}

					// Success is reported later, from UpdateAfterSimulation, after the queued
					// grids have been closed.
					context.m_requestsToConclude.Enqueue(this);
				}
				else
				{
					MyLog.Default.Log(MyLogSeverity.Error,
						GridToStore.DisplayName + " storage request failure");
					// Failure is reported at once through the callback and the proxy's deposit
					// handler.
					Notify(MyGridStorageRequestResult.GRID_STORAGE_OPERATION_FAILED);
				}
			}

			/// <summary>
			/// Forwards the result to the proxy's deposit-finished handler along with the issuing
			/// endpoint.
			/// </summary>
			public override void Notify(MyGridStorageRequestResult res)
			{
				base.Notify(res);
				m_caller.OnGridStorageDepositRequestFinished(res, m_callerEndpointId);
			}
		}

		/// <summary>
		/// Spawns a stored grid near its caller block and removes or releases its metadata
		/// according to the load result.
		/// </summary>
		private class RetrieveRequest : StorageRequestBase
		{
			public Guid Id;
			public MyStoredGridData Data;
			public long CallerIdentity;
			public Vector3D? ForcedPosition;

			public RetrieveRequest(IMyGridStorageProxy caller, ulong? callerEndpointId,
				Action<MyGridStorageRequestResult> callback)
				: base(caller, callerEndpointId, callback)
			{
			}

			public override void Dispatch(MyGridsStorageSessionComponent context)
			{
				var callerMatrix = m_caller.GetWorldMatrix();
				// Combines the caller's current rotation with the stored relative orientation,
				// which reverses the conversion made when storing.
				Quaternion rotation = Quaternion.CreateFromRotationMatrix(callerMatrix) * Data.Orientation;

				Vector3D position;
				float maxRange;

				// Certain block types are using a special placement approach that makes it not necessary to
				// engage with AABB calculations to prevent clipping into closer obstacles
				if (m_caller.PrecisePlacementMode && ForcedPosition.HasValue)
				{
					// In precise mode the forced position is used with a range of 0, and the
					// position is then corrected for the grid's bounding box.
					position = ForcedPosition.Value;
					maxRange = 0.0f;

					// Apply AABB offset, make sure position respects the pivot delta
					var localAABB = new BoundingBox(Data.SavedGridDetails.AABB_min, Data.SavedGridDetails.AABB_max);
					// Shifts the position by the rotated center of the local AABB, so the box
					// center rather than the grid pivot ends up at the forced position.
					position = position - (rotation * localAABB.Center);

					// Include floor distance as an extra bit of padding above the surface the structure is spawned on
					var localOrientedBB = new MyOrientedBoundingBoxD(localAABB, MatrixD.CreateFromQuaternion(Data.Orientation));
					// Finds the lowest corner height of the box oriented by the stored
					// orientation, relative to its center. For an axis-aligned box 6 units tall
					// this is -3, and the subtraction below then moves the position 3 units along
					// the caller's Up vector.
					var localCorners = new Vector3D[8];
					localOrientedBB.GetCorners(localCorners, 0);
					double localMinHeight = Double.MaxValue;
					foreach (var corner in localCorners)
					{
						var cornerHeight = (corner - localOrientedBB.Center).Y;
						if (cornerHeight < localMinHeight)
							localMinHeight = cornerHeight;
					}

					position -= (Vector3D)callerMatrix.Up * localMinHeight;
				}
				else
				{
					// Default mode transforms the stored relative position back into world space
					// with the caller's current matrix and allows the wider spawn range.
					position = Vector3D.Transform(Data.RelativePosition, m_caller.GetWorldMatrix());
					maxRange = MAX_SPAWN_DISTANCE;
				}

				// The load result arrives through this callback, which can run after Dispatch has
				// returned. Each status is mapped to one request result.
				var loadFuture = MyGridStorageHelper.Instance.LoadGrid(Id, rotation, callerMatrix.Translation, position,
					maxRange, CallerIdentity, result =>
					{
						switch (result.Status)
						{
							case MyGridStorageHelper.MyGridLoadStatus.Success:
								// A successful load releases the claim, and the metadata is
								// dropped unless the keep-after-retrieval flag is set.
								Data.InTransition = false;
								if (!MyFakes.GRID_STORAGE_KEEP_STORAGE_ITEM_AFTER_RETRIEVAL)
								{
									context.m_storedGridsData.Remove(Id);
								}

								string playerName = MySession.Static.Players.TryGetIdentity(CallerIdentity)?.DisplayName;
								MyLog.Default.Log(MyLogSeverity.Info,
									$"'{Data.SavedGridDetails.DisplayName}' ({Id}) was removed from storage by '{playerName}'");
								Notify(MyGridStorageRequestResult.SUCCESS);
								break;
							case MyGridStorageHelper.MyGridLoadStatus.WorldsConflict:
								Notify(MyGridStorageRequestResult.SAVING_CONFLICT);
								break;
							case MyGridStorageHelper.MyGridLoadStatus.GridsConflict:
								Notify(MyGridStorageRequestResult.GRIDS_CONFLICT);
								break;
							case MyGridStorageHelper.MyGridLoadStatus.PositionObstructed:
								Notify(MyGridStorageRequestResult.POSITION_CONFLICT);
								break;
							// Any status without its own mapping is reported as a generic
							// operation failure.
							default:
								Notify(MyGridStorageRequestResult.GRID_STORAGE_OPERATION_FAILED);
								break;
						}
					});

				// Handle the obvious internal errors here, rest will be handled in load callback
				if (loadFuture.IsFinished && loadFuture.Status == MyGridStorageHelper.MyGridLoadStatus.InternalFailure)
				{
					// A future that has already finished with an internal failure is reported here
					// as a generic failure.
					Notify(MyGridStorageRequestResult.GRID_STORAGE_OPERATION_FAILED);
				}
			}

			/// <summary>
			/// Forwards the result to the proxy's retrieval-finished handler along with the issuing
			/// endpoint.
			/// </summary>
			public override void Notify(MyGridStorageRequestResult res)
			{
				base.Notify(res);
				m_caller.OnGridStorageRetrievalRequestFinished(res, m_callerEndpointId);
			}
		}

		#region Session Component Interface

		public override void Init(MyObjectBuilder_SessionComponent sessionComponentBuilder)
		{
			base.Init(sessionComponentBuilder);
			// Clients keep no storage state. Their m_dataReady stays false, so their updates are
			// no-ops.
			if (!Sync.IsServer)
				return;

			// A zero per-player limit skips loading and reconciliation, leaving the component
			// idle.
			if (MySession.Static.Settings.GridStorageMaxPerPlayer == 0) return;
			var container = (MyObjectBuilder_GridsStorageSessionComponent) sessionComponentBuilder;

			foreach (var pair in container.GridsData.Dictionary)
			{
				m_storedGridsData.Add(pair.Key, pair.Value);
			}

			foreach (var pair in container.UserData.Dictionary)
			{
				// Restores each client's auto-deploy flag and re-enqueues its orders in the saved
				// order, with the remaining time as the countdown.
				m_clientOrders.Add(pair.Key, new UserData() { AutoDeploy = pair.Value.AutoDeploy });
				foreach (var orderData in pair.Value.OrdersData)
				{
					var order = new MyGridRetrievalOrder()
					{
						DisplayName = orderData.DisplayName,
						Id = orderData.Id,
						CountdownMs = orderData.RemainingTimeMs,
						CreditsPaid = orderData.CreditsPaid,
						CallerEndpointId = orderData.CallerEndpointId,
						CallerEntityId = orderData.CallerEntityId,
						InProgress = orderData.InProgress
					};

					m_clientOrders[pair.Key].Orders.Enqueue(order);

					// An order that was in progress when the world was saved is executed again.
					// The request this queues is dispatched only after m_dataReady becomes true.
					if (order.InProgress)
					{
						// Restore garbage from the previous session state
						ProcessOrder(order, pair.Key);
					}
				}
			}

			// First of all, make sure storage details are in sync with the storage files to prevent
			// missing block errors on later blueprint retrieval attempts
			var workData = new GridDetailsWorkData()
			{
				Priority = WorkPriority.Low
			};
			// The worker reads the details of every storage file. The completion on the main
			// thread deletes files whose id is not tracked, attaches fresh details to tracked
			// entries, and then drops tracked entries that received no details before enabling
			// updates.
			Parallel.Start(
				workDataInner => // we're on a different thread now and thus do not share processes with main sim thread
				{
					((GridDetailsWorkData) workDataInner).Details = MyGridStorageHelper.Instance.GetDetails(null);
				},
				_ => // back to main sim thread
				{
					foreach (var pair in workData.Details)
					{
						if (!m_storedGridsData.TryGetValue(pair.Key, out MyStoredGridData meta))
						{
							MyLog.Default.Log(MyLogSeverity.Info,
								$"{pair.Key} storage files are being deleted as this id is not tracked by {DebugName}");
							MyGridStorageHelper.Instance.Delete(pair.Key);
							continue;
						}

						meta.SavedGridDetails = pair.Value;
					}

					// Entries still lacking details have no matching storage files, so they are
					// removed and logged as errors.
					CleanUpMetaData(x => x.SavedGridDetails == null,
						(key, meta) => MyLog.Default.Log(MyLogSeverity.Error,
							$"Saved grid data {key} is missing storage files and would be deleted"));
					m_dataReady = true;
				},
				workData);

			// Subscribes so that grids owned by identities removed by trash cleanup lose their
			// metadata. UnloadData unsubscribes.
			var trash = MySession.Static.GetComponent<MySessionComponentTrash>();
			if (trash != null)
			{
				trash.OnIdentityCleanUp += OnIdentityCleanedUp;
			}
		}

		protected override void UnloadData()
		{
			base.UnloadData();

			var trash = MySession.Static.GetComponent<MySessionComponentTrash>();
			if (trash != null)
			{
				trash.OnIdentityCleanUp -= OnIdentityCleanedUp;
			}
		}

		/// <summary>
		/// Copies the metadata dictionary and every client's flag and orders in queue order. Each
		/// order's current countdown is saved as its remaining time.
		/// </summary>
		public override MyObjectBuilder_SessionComponent GetObjectBuilder()
		{
			MyObjectBuilder_GridsStorageSessionComponent ob = (MyObjectBuilder_GridsStorageSessionComponent) base.GetObjectBuilder();
			ob.GridsData = new SerializableDictionary<Guid, MyStoredGridData>(m_storedGridsData);

			foreach (var pair in m_clientOrders)
			{
				var userData = new MyObjectBuilder_GridsStorageSessionComponent.MyUserData() { AutoDeploy = pair.Value.AutoDeploy };
				foreach (var order in pair.Value.Orders)
				{
					userData.OrdersData.Add(CreateOrderData(order));
				}

				ob.UserData.Dictionary.Add(pair.Key, userData);
			}

			return ob;
		}

		#endregion
		/// <summary>
		/// Returns 0 for clients that have no entry.
		/// </summary>
		public int GetCurrentClientQueueLength(long clientId)
		{
			return !m_clientOrders.TryGetValue(clientId, out var queue) ? 0 : queue.Orders.Count;
		}

		/// <summary>
		/// Ignores unknown ids and grids already claimed by another order. The delay is clamp((min
		/// + perPcu × pcu) / multiplier, 0, max) minutes, converted to seconds. Example: min 1,
		/// perPcu 0.01, 500 PCU, multiplier 2 and max 10 give (1 + 5) / 2 = 3 minutes, which is 180
		/// s.
		/// </summary>
		public void EnqueueOrder(long clientId, Guid id, long callerEntityId)
		{
			if (!GetStoredGridsData().TryGetValue(id, out var storedGridData))
				return;

			if (storedGridData.InTransition)
			{
				MyDebug.FailRelease(
					"The grid is already being retrieved, the retrieval order won't be placed");
				return;
			}

			float minutesPerPcu = MySession.Static.Settings.GridStorageMinutesPerPCU;
			float multiplier = MySession.Static.Settings.GridStorageRetrievalTimeMultiplier;
			float maxTimeout = MySession.Static.Settings.GridStorageRetrievalTimeMaxMinutes;
			var retrievalTime =  MathHelper.Clamp(
				(MySession.Static.Settings.GridStorageRetrievalTimeMinMinutes + minutesPerPcu * storedGridData.SavedGridDetails.PcuCount) / multiplier, 0, maxTimeout) * 60.0f; // Minutes -> Seconds

			// The countdown is in milliseconds, fixed at 5000 under the timer override. The
			// endpoint comes from the sender of the current network event context.
			MyGridRetrievalOrder order = new MyGridRetrievalOrder()
			{
				DisplayName = storedGridData.SavedGridDetails.DisplayName,
				Id = id,
				CreditsPaid = 0,
				CountdownMs = (long) (MyFakes.GRID_STORAGE_TIMER_OVERRIDE
					? 5000L
					: (long)(retrievalTime * 1000)),
				CallerEndpointId = MyEventContext.Current.Sender.Value,
				CallerEntityId = callerEntityId
			};

			if (!m_clientOrders.ContainsKey(clientId))
			{
				m_clientOrders.Add(clientId, new UserData());
			}

			var identity = MySession.Static.Players.TryGetIdentity(clientId);
			MyLog.Default.Log(MyLogSeverity.Info,
				"Retrieval order by '" + identity?.DisplayName + "' for the grid '" + order.DisplayName +
				"' was added");

			// Claims the grid so no second order can be placed for it until it is retrieved or
			// unclaimed.
			storedGridData.InTransition = true;
			m_clientOrders[clientId].Orders.Enqueue(order);
		}

		/// <summary>
		/// Appends to the result list without clearing it first, and adds nothing for unknown
		/// clients.
		/// </summary>
		public void GetOrders(long clientId, List<MyGridRetrievalOrderData> result)
		{
			if (m_clientOrders.TryGetValue(clientId, out var queue))
			{
				var queuePendingItems = queue.Orders;
				foreach (var order in queuePendingItems)
				{
					result.Add(CreateOrderData(order));
				}
			}
		}

		/// <summary>
		/// The head of the queue is the current order. It is the only one whose countdown advances.
		/// </summary>
		public MyGridRetrievalOrder GetCurrentOrder(long clientId)
		{
			if (!m_clientOrders.TryGetValue(clientId, out var userData))
				return null;

			return userData.Orders.Count == 0 ? null : userData.Orders.Peek();
		}

		/// <summary>
		/// Removes current order of an SP's client
		/// </summary>
		/// <returns>
		/// True if successfully removed, false if orders queue for an SP's cliend is empty/is not present
		/// </returns>
		public bool RemoveOrder(long clientId)
		{
			// Always dequeues the head order, whichever order triggered the call, releases its
			// grid claim, and may schedule the entry for removal.
			if (m_clientOrders.TryGetValue(clientId, out var userData) && userData.Orders.Count > 0)
			{
				var order = userData.Orders.Dequeue();
				UnClaimStorageItem(order);

				CleanupClientData(clientId, userData);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Rebuilds every queue without the orders placed through the given block, keeping their
		/// order, and releases their claims. Empty queues are not scheduled for cleanup here.
		/// </summary>
		public void RemoveOrdersForTerminal(long entityId)
		{
			foreach (var clientOrder in m_clientOrders.Values)
			{
				List<MyGridRetrievalOrder> ordersToRemove = null;

				foreach (var o in clientOrder.Orders)
				{
					if (o.CallerEntityId == entityId)
					{
						if (ordersToRemove == null)
							ordersToRemove = new List<MyGridRetrievalOrder>();

						ordersToRemove.Add(o);
					}
				}

				if (ordersToRemove != null)
				{
					Queue<MyGridRetrievalOrder> newQueue = new Queue<MyGridRetrievalOrder>();

					foreach (var o in clientOrder.Orders)
					{
						if (!ordersToRemove.Contains(o))
							newQueue.Enqueue(o);
					}

					foreach (var o in ordersToRemove)
						UnClaimStorageItem(o);

					clientOrder.Orders = newQueue;
				}
			}
		}

		/// <summary>
		/// Does nothing if the metadata is already gone.
		/// </summary>
		private void UnClaimStorageItem(MyGridRetrievalOrder claimingOrder)
		{
			if (GetStoredGridsData().TryGetValue(claimingOrder.Id, out var storedGridData))
			{
				storedGridData.InTransition = false;
			}
		}

		/// <summary>
		/// Manual deploy. It returns false for an order already in progress and does not check the
		/// countdown.
		/// </summary>
		public bool ConfirmDeploy(MyGridRetrievalOrder order, long clientId)
		{
			if (order.InProgress)
				return false;

			ProcessOrder(order, clientId);
			return true;
		}

		/// <summary>
		/// Closes the grids collected by store dispatches in the previous UpdateAfterSimulation.
		/// </summary>
		public override void UpdateBeforeSimulation()
		{
			while (m_gridsToClose.TryDequeue(out var grid))
				grid.Close();
		}

		public override void UpdateAfterSimulation()
		{
			if (!m_dataReady)
				return;

			// Update retrieval orders queue countdown and schedule AD deployments
			long delta = 0L;
			if (m_startTicks != 0)
			{
				// Elapsed wall-clock milliseconds since the previous update.
				delta = (long) ((Stopwatch.GetTimestamp() - m_startTicks) * m_stopwatchMsFrequency);
			}

			m_startTicks = Stopwatch.GetTimestamp();
			foreach (var pair in m_clientOrders)
			{
				var userData = pair.Value;

				if (userData.Orders.Count <= 0)
					continue;

				var order = userData.Orders.Peek();

				// Only the head order counts down. Orders behind it keep their full time until
				// they reach the front.
				order.CountdownMs -= delta;

				if (order.CountdownMs <= 0)
				{
					// Clamps at zero. With auto-deploy off the order stays at zero until
					// ConfirmDeploy is called.
					order.CountdownMs = 0;

					if (userData.AutoDeploy && !order.InProgress)
						// Let the grid back to the player
						ProcessOrder(order, pair.Key);
				}
			}

			// Rechecks each condition, because the entry may have gained orders or had its flag
			// changed since it was scheduled.
			foreach (var queueKey in m_queuesToRemove)
			{
				if (m_clientOrders.TryGetValue(queueKey, out var queueData) && queueData.AutoDeploy && queueData.Orders.Count == 0)
					m_clientOrders.Remove(queueKey);
			}

			m_queuesToRemove.Clear();

			// Notify callers of successful grid disposal operations
			while (m_requestsToConclude.TryDequeue(out var req))
			{
				// Reports the stores whose grids were closed in this tick's BeforeSimulation.
				req.Notify(MyGridStorageRequestResult.SUCCESS);
			}

			// Execute oldest request
			if (m_requests.TryDequeue(out var request))
			{
				// Runs at most one request per tick, after the countdown step, so requests queued
				// by ProcessOrder above can be dispatched in the same tick.
				request.Dispatch(this);
			}
		}

		/// <param name="grid">Grid to store</param>
		/// <param name="callerEntity">Storage block interface</param>
		/// <param name="ownerId">Grid's ownership identity id</param>
		/// <param name="callerEndpointId">Issuing player endpoint id as basic means of net communications privilege to use in forms notifications</param>
		/// <param name="name">Storage item display name</param>
		/// <param name="callback">Operation result callback, null not to receive it</param>
		public void StoreGrid(IMyCubeGrid grid, IMyGridStorageProxy callerEntity, long ownerId, ulong? callerEndpointId, string name = null, Action<MyGridStorageRequestResult> callback = null)
		{
			// The grid must be a MyCubeGrid. The metadata starts with storage ownership, and the
			// position and orientation are filled in at dispatch.
			StoreRequest storeRequest =
				new StoreRequest(callerEntity, callerEndpointId, callback)
				{
					GridToStore = (MyCubeGrid) grid,
					GridData = new MyStoredGridData()
					{
						OwnerId = ownerId,
						OwnershipKind = MyStoredGridOwnershipKind.Storage
					},
					Name = name
				};
			m_requests.Enqueue(storeRequest);
		}

		/// <param name="id">Blueprint id</param>
		/// <param name="callerEntity">Retrieval block interface</param>
		/// <param name="owner">Ownership identity id</param>
		/// <param name="suggestedWorldPosition">Position fit for proper gravity evaluation. null if not available.</param>
		/// <param name="callerEndpointId">Issuing player endpoint id as basic means of net communications privilege to use in forms notifications</param>
		/// <param name="callback">Operation result callback, null not to receive it</param>
		public void RetrieveGrid(Guid id, IMyGridStorageProxy callerEntity, long owner, Vector3D? suggestedWorldPosition, ulong? callerEndpointId, Action<MyGridStorageRequestResult> callback = null)
		{
			// An unknown id is reported at once to both the callback and the proxy, without
			// queuing a request.
			if (m_storedGridsData.TryGetValue(id, out MyStoredGridData d))
			{
				var retrieveRequest = new RetrieveRequest(callerEntity, callerEndpointId, callback)
				{
					Data = d,
					Id = id,
					CallerIdentity = owner,
					ForcedPosition = suggestedWorldPosition
				};

				m_requests.Enqueue(retrieveRequest);
			}
			else
			{
				callback?.Invoke(MyGridStorageRequestResult.ID_NOT_FOUND);
				callerEntity.OnGridStorageRetrievalRequestFinished(MyGridStorageRequestResult.ID_NOT_FOUND, callerEndpointId);
			}
		}

		/// <summary>
		/// Removes only the metadata. Init's reconciliation deletes storage files whose id is no
		/// longer tracked on the next load.
		/// </summary>
		public bool DeleteGrid(Guid id)
		{
			return m_storedGridsData.Remove(id);
		}

		/// <summary>
		/// Returns the live dictionary itself, so callers see changes and their changes affect this
		/// component.
		/// </summary>
		public Dictionary<Guid, MyStoredGridData> GetStoredGridsData()
		{
			return m_storedGridsData;
		}


		/// <summary>
		/// Linear scan over all stored grids, matching by OwnerId.
		/// </summary>
		public int GetPlayerGridsCount(long identityId)
		{
			int count = 0;
			foreach (var pair in m_storedGridsData)
			{
				if (pair.Value.OwnerId == identityId)
					count++;
			}

			return count;
		}

		/// <summary>
		/// Creates the entry if it is missing. Setting true on an empty queue restores the default,
		/// so the entry is scheduled for removal.
		/// </summary>
		public void SetAutoDeploySwitch(long clientId, bool value)
		{
			if (!m_clientOrders.ContainsKey(clientId))
			{
				m_clientOrders.Add(clientId, new UserData());
			}

			m_clientOrders[clientId].AutoDeploy = value;
			CleanupClientData(clientId, m_clientOrders[clientId]);
		}

		/// <summary>
		/// Clients without an entry report the default state.
		/// </summary>
		public bool GetAutoDeploySwitchState(long clientId)
		{
			if (!m_clientOrders.TryGetValue(clientId, out var userData))
				return AD_DEFAULT_STATE;

			return userData.AutoDeploy;
		}

		/// <summary>
		/// Removes client's data queue from the dictionary if no orders are pending and auto deploy is at its default state
		/// </summary>
		private void CleanupClientData(long clientId, UserData data)
		{
			// Queues the id for the deferred removal in UpdateAfterSimulation.
			if (data.AutoDeploy && data.Orders.Count == 0)
				m_queuesToRemove.Add(clientId);
		}

		/// <summary>
		/// Marks the order in progress first so the update loop does not start it again. A missing
		/// caller block drops the head order. A block that is not operational halts the order and
		/// turns auto-deploy off, which leaves the order to a manual ConfirmDeploy.
		/// </summary>
		private void ProcessOrder(MyGridRetrievalOrder currentOrder, long clientId)
		{
			currentOrder.InProgress = true;
			var identity = MySession.Static.Players.TryGetIdentity(clientId);
			MyLog.Default.Log(MyLogSeverity.Info,
				"Executing retrieval order by '" + identity?.DisplayName + "' for the grid '" +
				currentOrder.DisplayName + "'");

			// Fetch the retrieval block and set the return grid's position to its position
			if (!MyEntities.TryGetEntityById(currentOrder.CallerEntityId, out MyEntity callerEntity, false))
			{
				MyDebug.FailRelease("The retrieval order is being executed while the caller block does not exist");
				RemoveOrder(clientId);
				return;
			}

			if (callerEntity.Components.TryGet(out IMyGridStorageProxy storage) && storage.IsOperational())
			{
				// On success the head order is removed. On failure auto-deploy is turned off and
				// InProgress is cleared so the order can be retried. The proxy's order data is
				// marked dirty in both cases.
				RetrieveGrid(currentOrder.Id, storage, clientId, storage.GetSuggestedSpawnPosition(), currentOrder.CallerEndpointId, result =>
				{
					if (result == MyGridStorageRequestResult.SUCCESS)
					{
						RemoveOrder(clientId);
					}
					else
					{
						MyLog.Default.Log(MyLogSeverity.Warning,
							$"{currentOrder.DisplayName} retrieval order failed with '{result}' error and was returned to the queue");
						SetAutoDeploySwitch(clientId, false);
						currentOrder.InProgress = false;
					}

					storage.NotifyOrderDataDirty();
				});
			}
			else
			{
				MyLog.Default.Log(MyLogSeverity.Warning,
					$"{currentOrder.DisplayName} retrieval order can't be processed: the caller entity (block) is not operational. The order is halted and returns to the queue");
				SetAutoDeploySwitch(clientId, false);
				currentOrder.InProgress = false;
			}
		}

		/// <summary>
		/// Copies every order field into its serializable form, with CountdownMs stored as
		/// RemainingTimeMs.
		/// </summary>
		private MyGridRetrievalOrderData CreateOrderData(MyGridRetrievalOrder order)
		{
			return new MyGridRetrievalOrderData()
			{
				DisplayName = order.DisplayName,
				Id = order.Id,
				RemainingTimeMs = order.CountdownMs,
				CreditsPaid = order.CreditsPaid,
				CallerEndpointId = order.CallerEndpointId,
				CallerEntityId = order.CallerEntityId,
				InProgress = order.InProgress
			};
		}

		/// <summary>
		/// Adds the root and every grid from the group of each node in its logical group. The
		/// HashSet discards duplicates.
		/// </summary>
		private void FetchGrids(MyCubeGrid root)
		{
			// Collect all grids, removing the original grid will have external effects, handle these separately

			m_linkedGridsBuffer.Add(root);
			MyGroups<MyCubeGrid, MyGridLogicalGroupData>.Group logicGroup =
				MyCubeGridGroups.Static.Logical.GetGroup(root);
			if (logicGroup != null)
			{
				foreach (var node in logicGroup.Nodes)
				{
					foreach (var nodeLink in node.Group.Nodes)
					{
						if (nodeLink.NodeData is MyCubeGrid cubeGrid)
						{
							m_linkedGridsBuffer.Add(cubeGrid);
						}
					}
				}
			}
		}

		private void CleanUpMetaData(Func<MyStoredGridData, bool> predicate,
			Action<Guid, MyStoredGridData> logMessage)
		{
			// Ids are gathered first and removed afterwards, because removing from a Dictionary
			// while enumerating it throws. The log callback runs before each removal, so it still
			// sees the metadata.
			using var token = MyUtils.ReuseCollection(ref m_guidBuffer);
			foreach (var pair in m_storedGridsData)
			{
				if (predicate(pair.Value))
				{
					m_guidBuffer.Add(pair.Key);
				}
			}

			foreach (var id in m_guidBuffer)
			{
				logMessage?.Invoke(id, m_storedGridsData[id]);
				m_storedGridsData.Remove(id);
			}
		}

		/// <summary>
		/// Drops the metadata of every grid owned by the removed identity. Its files remain until
		/// the next load's reconciliation deletes untracked ids.
		/// </summary>
		private void OnIdentityCleanedUp(long identityId)
		{
			CleanUpMetaData(x => x.OwnerId == identityId,
				(key, meta) => MyLog.Default.Log(MyLogSeverity.Info,
					$"Saved grid '{meta.SavedGridDetails?.DisplayName}' data ({key}) is being deleted due to identity removal by trash cleanup. " +
					$"Associated storage files will be deleted on next world load"));
		}
	}
}
