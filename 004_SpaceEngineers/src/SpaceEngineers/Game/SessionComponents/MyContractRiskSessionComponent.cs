/*
 * Runs only on the server and spawns hostile grids against active contracts that carry risk
 * settings. The contract owner's character, or the hauled grid for hauling contracts, must be
 * outside natural gravity and far enough from both stations. Each check interval runs three steps
 * in order. RefreshTrackedContracts adds new risky contracts and drops inactive ones,
 * ProcessTrackedContracts rolls and schedules spawns, and UpdateDroneDespawning closes spawned
 * grids that are too far from the owner. Spawned grid ids are kept per contract and saved through
 * the object builder. When a contract stops being tracked, its owner id is remembered so that its
 * drones can still be despawned.
 */
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game.Contracts;
using Sandbox.Game.Entities;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using System;
using System.Collections.Generic;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Components.Session;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.Components.Contracts;
using VRage.Library.Utils;
using VRage.ModAPI;
using VRage.ObjectBuilder;
using VRage.Serialization;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.SessionComponents
{
	[MySessionComponentDescriptor(MyUpdateOrder.AfterSimulation, 600, typeof(MyObjectBuilder_ContractRisk))]
	public class MyContractRiskSessionComponent : MySessionComponentBase
	{
		/// <summary>
		/// Per-contract timing state, measured in milliseconds of total gameplay time; a value of 0
		/// means the time has not been set.
		/// </summary>
		private class TrackedContract
		{
			public IMyContractWithRisk Contract;

			public long ContractId;

			public int JourneyStartTimeMs;

			public int LastSpawnTimeMs;

			public int NextSpawnTimeMs;

			public long OwnerId;
		}

		private MySessionComponentContractSystem m_contractSystem;
		/// <summary>
		/// Maps a contract id to the owner it had when it left m_trackedContracts. The entry is
		/// removed once that contract has no spawned drones left. It is not saved.
		/// </summary>
		private readonly Dictionary<long, long> m_contractOwners = new Dictionary<long, long>();
		/// <summary>
		/// Scratch lists reused on every check, so that entries are only removed from dictionaries
		/// after enumeration has finished.
		/// </summary>
		private readonly List<long> m_contractsToRemove = new List<long>();
		private readonly List<(long contractId, long droneId)> m_dronesToRemove = new List<(long, long)>();
		/// <summary>
		/// Maps a contract id to the entity ids of the grids spawned for it; this is the only state
		/// written by GetObjectBuilder.
		/// </summary>
		private readonly Dictionary<long, List<long>> m_spawnedDrones = new Dictionary<long, List<long>>();
		private readonly Dictionary<long, TrackedContract> m_trackedContracts = new Dictionary<long, TrackedContract>();
		private MyContractRiskSessionComponentDefinition m_definition;
		private int m_frameCounter;
		private bool m_initialized;

		public override void Init(MyObjectBuilder_SessionComponent sessionComponent)
		{
			base.Init(sessionComponent);
			MyObjectBuilder_ContractRisk builder = sessionComponent as MyObjectBuilder_ContractRisk;
			// Restores the drone lists from a save, copying each one into a new list and skipping
			// null lists. Owners are not restored, so saved drones whose contract is not tracked
			// again end up dropped from the lists in UpdateDroneDespawning without being closed.
			if (builder?.SpawnedDrones != null)
			{
				foreach (KeyValuePair<long, MySerializableList<long>> entry in builder.SpawnedDrones.Dictionary)
				{
					if (entry.Value != null)
					{
						m_spawnedDrones[entry.Key] = new List<long>(entry.Value);
					}
				}
			}
		}

		public override MyObjectBuilder_SessionComponent GetObjectBuilder()
		{
			MyObjectBuilder_ContractRisk builder = (MyObjectBuilder_ContractRisk)base.GetObjectBuilder();
			// The saved dictionary is rebuilt from scratch on every save, so it reflects only the
			// drones tracked at that moment.
			builder.SpawnedDrones = new SerializableDictionary<long, MySerializableList<long>>();
			foreach (KeyValuePair<long, List<long>> spawnedDrone in m_spawnedDrones)
			{
				builder.SpawnedDrones[spawnedDrone.Key] = new MySerializableList<long>(spawnedDrone.Value);
			}
			return builder;
		}

		public override void InitFromDefinition(MySessionComponentDefinition definition)
		{
			base.InitFromDefinition(definition);
			m_definition = definition as MyContractRiskSessionComponentDefinition;
		}

		protected override void UnloadData()
		{
			base.UnloadData();
			m_trackedContracts.Clear();
			m_spawnedDrones.Clear();
			m_contractOwners.Clear();
			m_initialized = false;
		}

		public override void UpdateAfterSimulation()
		{
			base.UpdateAfterSimulation();
			// Clients and frames before a session exists do no work.
			if (!Sync.IsServer || MySession.Static == null)
			{
				return;
			}
			if (!m_initialized)
			{
				// Initialization waits until the contract system component exists. The frame that
				// succeeds returns early, so the first full check comes one interval later.
				TryInitialize();
				return;
			}
			int checkIntervalFrames = m_definition.CheckIntervalFrames;
			int frameCounter = m_frameCounter + 1;
			m_frameCounter = frameCounter;
			// With CheckIntervalFrames 60, the counter reaches 60 on the 60th call after a reset,
			// runs the three steps and goes back to 0. A value of 1 or less runs the steps every
			// frame.
			if (frameCounter >= checkIntervalFrames)
			{
				m_frameCounter = 0;
				RefreshTrackedContracts();
				ProcessTrackedContracts();
				UpdateDroneDespawning();
			}
		}

		private void TryInitialize()
		{
			m_contractSystem = MySession.Static.GetComponent<MySessionComponentContractSystem>();
			if (m_contractSystem == null)
			{
				return;
			}
			m_initialized = true;
			RefreshTrackedContracts();
		}

		/// <summary>
		/// A contract is added only if it implements IMyContractWithRisk, is a MyContract, is not
		/// already tracked, has risk, is Active and has at least one owner. Only the first owner is
		/// followed.
		/// </summary>
		private void RefreshTrackedContracts()
		{
			IEnumerable<IMyContract> activeContracts = m_contractSystem.ActiveContracts;
			if (activeContracts != null)
			{
				foreach (IMyContract activeContract in activeContracts)
				{
					if (!(activeContract is IMyContractWithRisk riskContract))
					{
						continue;
					}
					MyContract castContract = activeContract as MyContract;
					MyContract myContract = castContract;
					if (castContract == null || m_trackedContracts.ContainsKey(myContract.Id))
					{
						continue;
					}
					MyContractRiskSettings riskSettings = riskContract.RiskSettings;
					if (riskSettings.HasRisk && myContract.State == MyContractStateEnum.Active)
					{
						List<long> owners = myContract.Owners;
						if (owners != null && owners.Count > 0)
						{
							m_trackedContracts[myContract.Id] = new TrackedContract
							{
								ContractId = myContract.Id,
								Contract = riskContract,
								OwnerId = owners[0]
							};
						}
					}
				}
			}
			m_contractsToRemove.Clear();
			foreach (KeyValuePair<long, TrackedContract> trackedContract in m_trackedContracts)
			{
				TrackedContract tracked = trackedContract.Value;
				MyContract castContract = tracked.Contract as MyContract;
				MyContract myContract = castContract;
				if (castContract == null || myContract.State != MyContractStateEnum.Active)
				{
					// The owner is remembered before the contract is dropped, so that
					// UpdateDroneDespawning can still measure drone distances against that owner's
					// character.
					m_contractOwners[trackedContract.Key] = tracked.OwnerId;
					m_contractsToRemove.Add(trackedContract.Key);
				}
			}
			foreach (long contractId in m_contractsToRemove)
			{
				m_trackedContracts.Remove(contractId);
			}
		}

		/// <summary>
		/// Gates are applied per contract in order: spawn events remaining, risk enabled, owner
		/// character present, outside natural gravity, far from both stations, next spawn time
		/// reached, minimum gap since the last spawn, chance roll, and NPC PCU available.
		/// </summary>
		private void ProcessTrackedContracts()
		{
			int totalGamePlayTimeInMilliseconds = MySandboxGame.TotalGamePlayTimeInMilliseconds;
			foreach (KeyValuePair<long, TrackedContract> trackedContract in m_trackedContracts)
			{
				TrackedContract tracked = trackedContract.Value;
				IMyContractWithRisk contract = tracked.Contract;
				if (contract.SpawnEventsRemaining <= 0)
				{
					continue;
				}
				MyContractRiskSettings riskSettings = contract.RiskSettings;
				if (!riskSettings.HasRisk)
				{
					continue;
				}
				Vector3D? playerPosition = GetPlayerPosition(tracked.OwnerId);
				if (!playerPosition.HasValue)
				{
					continue;
				}
				Vector3D position = playerPosition.Value;
				// Hauling contracts measure from the target grid while it still exists and is not
				// closing; otherwise the owner's position is used.
				if (contract is IMyContractGridHauling haulingContract)
				{
					MyEntity targetGrid = MyEntities.GetEntityById(haulingContract.TargetGridId);
					if (targetGrid != null && !targetGrid.Closed && !targetGrid.MarkedForClose)
					{
						position = targetGrid.PositionComp.GetPosition();
					}
				}
				// Inside natural gravity the contract is skipped without touching its timers.
				if (MyGravityProviderSystem.IsPositionInNaturalGravity(position))
				{
					continue;
				}
				double startDistance = Vector3D.Distance(position, contract.StartStationPosition);
				double endDistance = Vector3D.Distance(position, contract.EndStationPosition);
				float minDistanceFromStation = riskSettings.MinDistanceFromStation;
				// Coming back within MinDistanceFromStation of either station resets the journey,
				// so the next departure starts a fresh random delay.
				if (!(startDistance >= (double)minDistanceFromStation) || !(endDistance >= (double)minDistanceFromStation))
				{
					tracked.JourneyStartTimeMs = 0;
					tracked.NextSpawnTimeMs = 0;
					continue;
				}
				// The first check in open space starts the journey and schedules the first spawn,
				// instead of spawning at once.
				if (tracked.JourneyStartTimeMs == 0)
				{
					tracked.JourneyStartTimeMs = totalGamePlayTimeInMilliseconds;
					ScheduleNextSpawn(tracked, riskSettings, totalGamePlayTimeInMilliseconds);
				}
				if (totalGamePlayTimeInMilliseconds < tracked.NextSpawnTimeMs)
				{
					continue;
				}
				// For example, MinSecondsBetweenSpawns 30 gives a 30000 ms gap. A LastSpawnTimeMs
				// of 0 means nothing has spawned yet, so the gap check is skipped.
				int minSpawnIntervalMs = (int)(riskSettings.MinSecondsBetweenSpawns * 1000f);
				if (tracked.LastSpawnTimeMs > 0 && totalGamePlayTimeInMilliseconds - tracked.LastSpawnTimeMs < minSpawnIntervalMs)
				{
					continue;
				}
				// With HostileSpawnChance 0.25, any roll above 0.25 uses up a spawn event and
				// reschedules without spawning.
				if (MyRandom.Instance.NextFloat() > riskSettings.HostileSpawnChance)
				{
					contract.SpawnEventsRemaining--;
					if (contract.SpawnEventsRemaining > 0)
					{
						ScheduleNextSpawn(tracked, riskSettings, totalGamePlayTimeInMilliseconds);
					}
					continue;
				}
				// Without remaining NPC PCU, nothing is consumed and NextSpawnTimeMs stays in the
				// past, so the spawn is retried on the next check.
				if (MySession.Static.NPCBlockLimits.HasRemainingPCU())
				{
					TrySpawnHostiles(tracked, position);
					// The event is consumed even when TrySpawnHostiles returns early because the
					// spawn groups are empty or missing.
					contract.SpawnEventsRemaining--;
					tracked.LastSpawnTimeMs = totalGamePlayTimeInMilliseconds;
					if (contract.SpawnEventsRemaining > 0)
					{
						ScheduleNextSpawn(tracked, riskSettings, totalGamePlayTimeInMilliseconds);
					}
				}
			}
		}

		/// <summary>
		/// Turns the delay window from seconds into milliseconds and adds a random delay from it to
		/// the current time. For example, with min 60 and max 120 the delay lies between 60000 and
		/// 120000 ms. When max does not exceed min, the window becomes min to min plus 1000 ms; for
		/// example, 30 and 30 give 30000 to 31000.
		/// </summary>
		private static void ScheduleNextSpawn(TrackedContract tracked, MyContractRiskSettings settings, int currentTimeMs)
		{
			int minDelayMs = (int)(settings.MinSpawnDelaySeconds * 1000f);
			int maxDelayMs = (int)(settings.MaxSpawnDelaySeconds * 1000f);
			if (maxDelayMs <= minDelayMs)
			{
				maxDelayMs = minDelayMs + 1000;
			}
			tracked.NextSpawnTimeMs = currentTimeMs + MyRandom.Instance.Next(minDelayMs, maxDelayMs);
		}

		private static Vector3D? GetPlayerPosition(long identityId)
		{
			// Returns null when the identity is unknown or has no character, which makes callers
			// skip that contract.
			return MySession.Static.Players.TryGetIdentity(identityId)?.Character?.PositionComp.GetPosition();
		}

		private void TrySpawnHostiles(TrackedContract tracked, Vector3D spawnCenter)
		{
			MyContractRiskSettings riskSettings = tracked.Contract.RiskSettings;
			if (riskSettings.SpawnGroups == null || riskSettings.SpawnGroups.Count == 0)
			{
				return;
			}
			// One spawn group is picked at random from the contract's list. A name with no
			// matching definition logs a warning and spawns nothing.
			string spawnGroupName = riskSettings.SpawnGroups[MyRandom.Instance.Next(0, riskSettings.SpawnGroups.Count)];
			if (!MyDefinitionManager.Static.TryGetSpawnGroupDefinition(spawnGroupName, out var spawnGroup))
			{
				MyLog.Default.Warning("ContractRisk: Spawn group '" + spawnGroupName + "' not found");
				return;
			}
			float spawnDistanceFromPlayer = m_definition.SpawnDistanceFromPlayer;
			Vector3 randomVector3Normalized = MyUtils.GetRandomVector3Normalized();
			// The group is centered at a random direction, SpawnDistanceFromPlayer away from the
			// given position, and its grids are owned by the pirate identity.
			Vector3D position = spawnCenter + randomVector3Normalized * spawnDistanceFromPlayer;
			long piratesId = MyPirateAntennas.GetPiratesId();
			SpawnGridsFromGroup(tracked.ContractId, spawnGroup, piratesId, position);
		}

		private void SpawnGridsFromGroup(long contractId, MySpawnGroupDefinition spawnGroup, long ownerId, Vector3D position)
		{
			// Each prefab gets its own random heading and is placed at its own offset from the
			// shared center. Prefabs with a speed move along that heading with dampeners off.
			// Paint and reactor options follow the group's settings.
			foreach (MySpawnGroupDefinition.SpawnGroupPrefab prefab in spawnGroup.Prefabs)
			{
				// A new list is made for each prefab because the callback below captures it and
				// reports exactly the grids created for that prefab.
				List<MyCubeGrid> createdGrids = new List<MyCubeGrid>();
				Vector3 direction = MyUtils.GetRandomVector3Normalized();
				Vector3D up = Vector3D.CalculatePerpendicularVector(direction);
				SpawningOptions spawningOptions = SpawningOptions.SpawnRandomCargo | SpawningOptions.SetAuthorship | (SpawningOptions)4096;
				if (prefab.Speed > 0f)
				{
					spawningOptions |= (SpawningOptions.RotateFirstCockpitTowardsDirection | SpawningOptions.DisableDampeners);
				}
				if (!spawnGroup.RandomizedPaint)
				{
					spawningOptions |= SpawningOptions.ReplaceColor;
				}
				else
				{
					spawningOptions |= (SpawningOptions)2048;
				}
				if (!spawnGroup.ReactorsOn)
				{
					spawningOptions |= SpawningOptions.TurnOffReactors;
				}
				Stack<Action> callbacks = new Stack<Action>();
				long capturedContractId = contractId;
				// The callback handed to SpawnPrefab passes this prefab's created grids to
				// OnDroneSpawned under the captured contract id.
				callbacks.Push(delegate
				{
					OnDroneSpawned(capturedContractId, createdGrids);
				});
				Vector3 forward = direction;
				Vector3 worldUp = (Vector3)up;
				Vector3 initialLinearVelocity = direction * prefab.Speed;
				MyPrefabManager.Static.SpawnPrefab(createdGrids, prefab.SubtypeId, position + prefab.Position, forward, worldUp, initialLinearVelocity, default(Vector3), null, null, spawningOptions, ownerId, true, callbacks);
			}
		}

		private void OnDroneSpawned(long contractId, List<MyCubeGrid> createdGrids)
		{
			// An empty result adds nothing, so no empty drone list is created for the contract.
			if (createdGrids.Count == 0)
			{
				return;
			}
			if (!m_spawnedDrones.TryGetValue(contractId, out List<long> drones))
			{
				drones = new List<long>();
				m_spawnedDrones[contractId] = drones;
			}
			foreach (MyCubeGrid createdGrid in createdGrids)
			{
				drones.Add(createdGrid.EntityId);
				// Each new grid's frame count is reset to 0 through the NPC grid claim system when
				// that system exists.
				MySession.Static.NPCGridClaimSystem?.RequestSetFramesElapsed(createdGrid.EntityId, 0);
			}
		}

		/// <summary>
		/// The owner comes from the tracked contract, or else from m_contractOwners. With neither,
		/// the contract's drone ids are only dropped from tracking, not closed. If the owner has no
		/// character, the drones are left alone. Missing or closing drones are dropped; live drones
		/// beyond DespawnDistance are closed and dropped.
		/// </summary>
		private void UpdateDroneDespawning()
		{
			// Distances are compared squared; for example, a DespawnDistance of 2000 gives a
			// threshold of 4000000.
			float despawnDistanceSq = m_definition.DespawnDistance * m_definition.DespawnDistance;
			m_dronesToRemove.Clear();
			foreach (KeyValuePair<long, List<long>> spawnedDrone in m_spawnedDrones)
			{
				long contractId = spawnedDrone.Key;
				List<long> drones = spawnedDrone.Value;
				long ownerId;
				if (m_trackedContracts.TryGetValue(contractId, out TrackedContract tracked))
				{
					ownerId = tracked.OwnerId;
				}
				else if (!m_contractOwners.TryGetValue(contractId, out ownerId))
				{
					foreach (long droneId in drones)
					{
						m_dronesToRemove.Add((contractId, droneId));
					}
					continue;
				}
				Vector3D? playerPosition = GetPlayerPosition(ownerId);
				if (!playerPosition.HasValue)
				{
					continue;
				}
				foreach (long droneId in drones)
				{
					MyEntity drone = MyEntities.GetEntityById(droneId);
					if (drone == null || drone.Closed || drone.MarkedForClose)
					{
						m_dronesToRemove.Add((contractId, droneId));
					}
					else if (Vector3D.DistanceSquared(drone.PositionComp.GetPosition(), playerPosition.Value) > (double)despawnDistanceSq)
					{
						drone.Close();
						m_dronesToRemove.Add((contractId, droneId));
					}
				}
			}
			// Removals run after enumeration. When a contract's list becomes empty, both its drone
			// entry and its remembered owner are removed.
			foreach (var entry in m_dronesToRemove)
			{
				if (m_spawnedDrones.TryGetValue(entry.contractId, out List<long> remaining))
				{
					remaining.Remove(entry.droneId);
					if (remaining.Count == 0)
					{
						m_spawnedDrones.Remove(entry.contractId);
						m_contractOwners.Remove(entry.contractId);
					}
				}
			}
		}
	}
}
