/*
 * Runs, on the server only, a session-wide scheduler that periodically picks a weighted-random
 * spawn group, finds a free position near a planet or in open space, spawns its asteroids and
 * grids, and queues sub-encounters around that core. Each spawned entity gets a
 * MyGlobalEncounterComponent, and RegisterEncounter groups these components by encounter id. That
 * grouping drives the active-encounter count, the per-encounter removal timer in minutes, the GPS
 * marker and subscriptions to the NPC grid-claim events. A once-per-second tick drains one queued
 * sub-encounter spawn and, every sixtieth tick, counts down the removal timers and closes expired
 * encounters. Claiming a grid or editing an asteroid strips that entity's component, so later
 * removal leaves it in the world.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using VRage;
using VRage.Game;
using VRage.Game.Components.Session;
using VRage.Game.Components;
using VRage.Game.ModAPI;
using VRage.Utils;
using VRageMath;
using VRage.Game.Entity;
using VRage.Network;
using VRage.Collections;
using VRage.Serialization;
using VRage.Voxels;
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Utils;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Planet;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using SpaceEngineers.Game.EntityComponents.GameLogic;
using Sandbox.Game;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Voxels;

namespace SpaceEngineers.Game.SessionComponents
{
	/// <summary>
	/// Registered as a session component updated before simulation, saved through
	/// MyObjectBuilder_GlobalEncounters; StaticEventOwner lets the static UpdateGPSRemainingTime be
	/// raised as a network event.
	/// </summary>
	[MySessionComponentDescriptor(MyUpdateOrder.BeforeSimulation, 501, typeof(MyObjectBuilder_GlobalEncounters), null, true)]
	[StaticEventOwner]
	public class MyGlobalEncountersGenerator : MySessionComponentBase
	{
		/// <summary>
		/// One pending sub-encounter spawn, consumed by UpdateBeforeSimulation at most once per
		/// second tick.
		/// </summary>
		private struct MyEncounterSpawnInfo
		{
			public long EncounterId;

			public long OwnerId;

			public MySpawnGroupDefinition SpawnGroup;

			public Vector3D Position;
		}

		/// <summary>
		/// Guards only the create-or-add step on the per-encounter component sets in
		/// RegisterEncounter.
		/// </summary>
		private static object lockObject = new object();

		/// <summary>
		/// Used both as seconds per minute and as the number of one-second ticks that make up a
		/// removal-timer minute.
		/// </summary>
		private static readonly short ONE_MINUTE = 60;

		/// <summary>
		/// Sum of Frequency over m_spawnGroups; the upper bound of the roll in
		/// PickRandomSpawnGroup.
		/// </summary>
		private float m_spawnGroupTotalFrequencies;

		/// <summary>
		/// Running sums of Frequency, index-aligned with m_spawnGroups; for frequencies 2, 3, 5 it
		/// holds 2, 5, 10.
		/// </summary>
		private List<float> m_spawnGroupCumulativeFrequencies = new List<float>();

		/// <summary>
		/// Game-time milliseconds of the last spawn attempt that passed the cap and interval check.
		/// </summary>
		private int m_currentSpawnTimer;

		/// <summary>
		/// Count of encounter ids that currently have a component set; compared against
		/// GlobalEncounterCap.
		/// </summary>
		private int m_activeEncounters;

		/// <summary>
		/// Encounter id to the components of every entity still belonging to that encounter.
		/// </summary>
		private ConcurrentDictionary<long, HashSet<MyGlobalEncounterComponent>> m_encounterComponents = new ConcurrentDictionary<long, HashSet<MyGlobalEncounterComponent>>();

		/// <summary>
		/// Encounter id to the entity id its GPS marker is attached to.
		/// </summary>
		private ConcurrentDictionary<long, long> m_encountersGps = new ConcurrentDictionary<long, long>();

		/// <summary>
		/// Encounter id to remaining lifetime in minutes; saved and restored with the session.
		/// </summary>
		private ConcurrentDictionary<long, int> m_encountersTimer = new ConcurrentDictionary<long, int>();

		/// <summary>
		/// Game-time milliseconds of the last one-second tick.
		/// </summary>
		private int m_secondTimer;

		/// <summary>
		/// Counts one-second ticks from 0 to ONE_MINUTE; the removal timers step when it reaches
		/// ONE_MINUTE.
		/// </summary>
		private int m_minuteTimer;

		/// <summary>
		/// Spawn group subtype that overrides the random pick on the next spawn; cleared after one
		/// use.
		/// </summary>
		private string m_selectedSpawnGroup;

		/// <summary>
		/// Ensures the MyFakes forced spawn is requested only once per session.
		/// </summary>
		private bool m_debugEncounterSpawned;

		/// <summary>
		/// Sub-encounter spawns waiting to be processed, one per second tick.
		/// </summary>
		private Queue<MyEncounterSpawnInfo> m_spawnQueue = new Queue<MyEncounterSpawnInfo>();

		private MySpawnGroupDefinition[] m_spawnGroups;

		private MyGlobalEncountersGeneratorDefinition m_definition;

		/// <summary>
		/// Restores the saved removal timers; RegisterEncounter later leaves an existing timer
		/// untouched, so a reloaded encounter keeps its remaining time.
		/// </summary>
		public override void Init(MyObjectBuilder_SessionComponent sessionComponent)
		{
			base.Init(sessionComponent);
			MyObjectBuilder_GlobalEncounters myObjectBuilder_GlobalEncounters = (MyObjectBuilder_GlobalEncounters)sessionComponent;
			if (myObjectBuilder_GlobalEncounters.Timers != null)
			{
				foreach (KeyValuePair<long, int> item in myObjectBuilder_GlobalEncounters.Timers.Dictionary)
				{
					m_encountersTimer[item.Key] = item.Value;
				}
			}
		}

		/// <summary>
		/// Writes every current removal timer into a fresh dictionary so they survive a save and
		/// load.
		/// </summary>
		public override MyObjectBuilder_SessionComponent GetObjectBuilder()
		{
			MyObjectBuilder_GlobalEncounters myObjectBuilder_GlobalEncounters = (MyObjectBuilder_GlobalEncounters)base.GetObjectBuilder();
			myObjectBuilder_GlobalEncounters.Timers = new SerializableDictionary<long, int>();
			foreach (KeyValuePair<long, int> item in m_encountersTimer)
			{
				myObjectBuilder_GlobalEncounters.Timers[item.Key] = item.Value;
			}
			return myObjectBuilder_GlobalEncounters;
		}

		public override void InitFromDefinition(MySessionComponentDefinition definition)
		{
			base.InitFromDefinition(definition);
			m_definition = (definition as MyGlobalEncountersGeneratorDefinition);
		}

		/// <summary>
		/// Builds the weighted pick table from all global-encounter spawn groups, keeping both
		/// arrays in the same order so an index into the cumulative list also selects the group.
		/// </summary>
		public override void LoadData()
		{
			m_spawnGroups = MyDefinitionManager.Static.GetSpawnGroupDefinitions().Where((MySpawnGroupDefinition x) => x.IsGlobalEncounter).ToArray();
			m_spawnGroupTotalFrequencies = 0f;
			m_spawnGroupCumulativeFrequencies.Clear();
			MySpawnGroupDefinition[] spawnGroups = m_spawnGroups;
			foreach (MySpawnGroupDefinition mySpawnGroupDefinition in spawnGroups)
			{
				m_spawnGroupTotalFrequencies += mySpawnGroupDefinition.Frequency;
				m_spawnGroupCumulativeFrequencies.Add(m_spawnGroupTotalFrequencies);
			}
			// Lets players who join later receive the GPS markers of encounters that already
			// exist.
			MySession.Static.Players.RealPlayerIdentityCreated += OnPlayerIdentityCreated;
		}

		/// <summary>
		/// For a newly created real-player identity, copies each existing encounter GPS marker that
		/// can still be found by entity id and sends it to that identity, with the colour from the
		/// generator definition.
		/// </summary>
		private void OnPlayerIdentityCreated(long identityId)
		{
			MyPlayer myPlayer = MySession.Static.Players.TryGetPlayer(identityId);
			if (myPlayer != null && myPlayer.IsRealPlayer)
			{
				foreach (long value in m_encountersGps.Values)
				{
					if (MySession.Static.Gpss.TryGetGpsByEntityId(value, out MyGps gpsByEntityId))
					{
						MyGps gps = new MyGps
						{
							ShowOnHud = true,
							Name = gpsByEntityId.Name,
							DisplayName = gpsByEntityId.DisplayName,
							DiscardAt = null,
							Coords = gpsByEntityId.Coords,
							Description = string.Empty,
							AlwaysVisible = true,
							GPSColor = m_definition.GpsColor,
							IsGlobalEncounterGPS = true,
							EntityId = value
						};
						MySession.Static.Gpss.SendAddGpsRequest(identityId, ref gps, value, true);
					}
				}
			}
		}

		/// <summary>
		/// Resets the pick table and component sets and detaches from the identity event that
		/// LoadData attached.
		/// </summary>
		protected override void UnloadData()
		{
			base.UnloadData();
			m_spawnGroupTotalFrequencies = 0f;
			m_spawnGroupCumulativeFrequencies.Clear();
			m_encounterComponents.Clear();
			MySession.Static.Players.RealPlayerIdentityCreated -= OnPlayerIdentityCreated;
		}

		/// <summary>
		/// Server-side driver: one-shot debug spawn, then a one-second tick for queued
		/// sub-encounters and removal timers, then at most one new encounter when the cap and
		/// interval allow.
		/// </summary>
		public override void UpdateBeforeSimulation()
		{
			base.UpdateBeforeSimulation();
			// A GlobalEncounterCap of 0 turns the whole generator off.
			if (!Sync.IsServer || MySession.Static == null || MySession.Static.Settings.GlobalEncounterCap == 0)
			{
				return;
			}
			// MyFakes.FORCE_SPAWN_GE_AT_GAME_START is an index into the global-encounter groups;
			// an out-of-range index just sets the done flag without spawning anything.
			if (!m_debugEncounterSpawned && MyFakes.FORCE_SPAWN_GE_AT_GAME_START >= 0)
			{
				List<MySpawnGroupDefinition> list = MyDefinitionManager.Static.GetSpawnGroupDefinitions().Where((MySpawnGroupDefinition x) => x.IsGlobalEncounter).ToList();
				if (list.Count > MyFakes.FORCE_SPAWN_GE_AT_GAME_START)
				{
					string text = list[MyFakes.FORCE_SPAWN_GE_AT_GAME_START].Id.SubtypeName;
					MyLog.Default.WriteLine("Forced GE spawned: " + text);
					SpawnSelectedGlobalEncounter(text);
				}
				m_debugEncounterSpawned = true;
			}
			// Elapsed time must exceed one second, so ticks come slightly more than a second
			// apart, depending on update timing.
			if ((float)(MySandboxGame.TotalGamePlayTimeInMilliseconds - m_secondTimer) / 1000f > 1f)
			{
				m_secondTimer = MySandboxGame.TotalGamePlayTimeInMilliseconds;
				m_minuteTimer++;
				// Only one queued sub-encounter spawns per tick, spreading the spawns of a large
				// encounter over several seconds; voxels are placed before grids.
				if (m_spawnQueue.TryDequeue(out MyEncounterSpawnInfo result))
				{
					SpawnVoxels(result.EncounterId, result.SpawnGroup, result.Position);
					SpawnGrids(result.EncounterId, result.SpawnGroup, result.OwnerId, result.Position);
				}
				// Every sixtieth tick each registered encounter loses one minute; ids without a
				// timer are logged and skipped.
				if (m_minuteTimer == ONE_MINUTE && MySession.Static.Settings.GlobalEncounterEnableRemovalTimer)
				{
					List<long> list2 = new List<long>();
					foreach (long key in m_encounterComponents.Keys)
					{
						if (!m_encountersTimer.TryGetValue(key, out int value))
						{
							MyLog.Default.WriteLine("Wrong timer for global encounter - + " + key);
							continue;
						}
						value--;
						m_encountersTimer[key] = value;
						if (value <= 0)
						{
							list2.Add(key);
						}
						// Once the remaining minutes reach GlobalEncounterRemovalTimeClock,
						// clients are told the time in seconds; for example, 5 minutes sends 300.
						if (value <= MySession.Static.Settings.GlobalEncounterRemovalTimeClock && m_encountersGps.TryGetValue(key, out long value2))
						{
							MyMultiplayer.RaiseStaticEvent((IMyEventOwner x) => UpdateGPSRemainingTime, value2, value * ONE_MINUTE);
						}
					}
					// Expired encounters are removed after the loop, so the key set is not changed
					// while it is being enumerated.
					foreach (long item in list2)
					{
						RemoveGlobalEncounter(item);
					}
				}
				if (m_minuteTimer >= ONE_MINUTE)
				{
					m_minuteTimer = 0;
				}
			}
			// With the cap reached, the spawn timer is not reset; the next spawn can follow as
			// soon as an encounter is removed. GlobalEncounterTimer is in minutes, compared
			// against elapsed milliseconds divided by 60000.
			if (MySession.Static.Settings.GlobalEncounterCap <= m_activeEncounters || (float)(MySandboxGame.TotalGamePlayTimeInMilliseconds - m_currentSpawnTimer) / 1000f / 60f < (float)MySession.Static.Settings.GlobalEncounterTimer)
			{
				return;
			}
			// The timer resets before the player and memory checks, so an attempt skipped by those
			// checks waits a full interval again.
			m_currentSpawnTimer = MySandboxGame.TotalGamePlayTimeInMilliseconds;
			if (Sync.Players.GetOnlineHumanPlayerCount() == 0)
			{
				return;
			}
			if (MySandboxGame.Static.LimitNPCsOnLowMemory)
			{
				MyLog.Default.WriteLine("Low memory. GEs not spawning.");
				return;
			}
			// A weighted random group is always rolled; a pending selection from
			// SpawnSelectedGlobalEncounter replaces it when its definition exists. The selection
			// is cleared either way.
			MySpawnGroupDefinition spawnGroup = PickRandomSpawnGroup();
			if (!string.IsNullOrEmpty(m_selectedSpawnGroup))
			{
				if (MyDefinitionManager.Static.TryGetSpawnGroupDefinition(m_selectedSpawnGroup, out MySpawnGroupDefinition spawnGroupDefinition))
				{
					spawnGroup = spawnGroupDefinition;
				}
				else
				{
					MyLog.Default.WriteLine("Can't spawn global encounter. Can't find spawn group - + " + m_selectedSpawnGroup);
				}
				m_selectedSpawnGroup = null;
			}
			if (spawnGroup == null)
			{
				return;
			}
			// The spawn group's owner becomes the owner of all main grids and of faction
			// sub-encounters.
			if (!spawnGroup.TryGetOwnerId(out long ownerId))
			{
				MyLog.Default.WriteLine("Can't spawn global encounter. Can't select owner - + " + spawnGroup.Id.SubtypeName);
				return;
			}
			if (!MySession.Static.NPCBlockLimits.HasRemainingPCU(spawnGroup.IsGlobalEncounter))
			{
				MyLog.Default.Log(MyLogSeverity.Info, "Exhausted NPC PCUs. Global Encounter will not spawn.");
				return;
			}
			// PlanetProximitySpawnProbability is compared with a uniform roll in 0..1; a value of
			// 0.3 sends about 30% of spawns near a planet.
			float randomFloat = MyUtils.GetRandomFloat(0f, 1f);
			if (spawnGroup.GlobalEncounterSettings.PlanetProximitySpawnProbability >= randomFloat)
			{
				if (!GetSpawnPositionNearPlanet(spawnGroup, out Vector3D spawnPosition))
				{
					return;
				}
				// Both branches share one order: allocate the encounter id, spawn voxels, spawn
				// grids, then queue faction and hostile sub-encounters around the same core
				// position.
				long encounterId2 = MyEntityIdentifier.AllocateId(MyEntityIdentifier.ID_OBJECT_TYPE.ENCOUNTER);
				SpawnVoxels(encounterId2, spawnGroup, spawnPosition);
				SpawnGrids(encounterId2, spawnGroup, ownerId, spawnPosition);
				GenerateFactionSubEncounters(spawnGroup, ownerId, spawnPosition, encounterId2);
				GenerateHostileSubEncounters(spawnGroup, spawnPosition, encounterId2);
			}
			else
			{
				if (!GetSpawnPositionInSpace(spawnGroup, out Vector3D spawnPosition2))
				{
					return;
				}
				long encounterId = MyEntityIdentifier.AllocateId(MyEntityIdentifier.ID_OBJECT_TYPE.ENCOUNTER);
				SpawnVoxels(encounterId, spawnGroup, spawnPosition2);
				SpawnGrids(encounterId, spawnGroup, ownerId, spawnPosition2);
				GenerateFactionSubEncounters(spawnGroup, ownerId, spawnPosition2, encounterId);
				GenerateHostileSubEncounters(spawnGroup, spawnPosition2, encounterId);
			}
		}

		/// <summary>
		/// Broadcast from the server to all clients; remainingTime is in seconds and sets the label
		/// text on each online player's copy of the encounter GPS.
		/// </summary>
		[Reliable]
		[ServerInvoked]
		[Broadcast]
		public static void UpdateGPSRemainingTime(long entityId, int remainingTime)
		{
			foreach (MyPlayer onlinePlayer in Sync.Players.GetOnlinePlayers())
			{
				MyGps gpsByEntityId = MySession.Static.Gpss.GetGpsByEntityId(onlinePlayer.Identity.IdentityId, entityId);
				if (gpsByEntityId != null)
				{
					string text = string.Empty;
					// Above 60 seconds the label shows whole minutes by integer division, so 150
					// shows 2; 60 or less shows the less-than-a-minute text.
					if (remainingTime > ONE_MINUTE)
					{
						int num = remainingTime / ONE_MINUTE;
						text = string.Format(MyTexts.GetString(MyCommonTexts.GpsContainerRemainingTimeMins), num);
					}
					else
					{
						text = MyTexts.GetString(MyCommonTexts.GpsGlobalEncounterLessMin);
					}
					gpsByEntityId.ContainerRemainingTime = text;
				}
			}
		}

		/// <summary>
		/// Closes every entity still in the encounter's set, deletes its GPS, drops its timer and
		/// decrements the active count.
		/// </summary>
		private void RemoveGlobalEncounter(long encounterId)
		{
			List<MyEntity> list = new List<MyEntity>();
			if (m_encounterComponents.TryGetValue(encounterId, out HashSet<MyGlobalEncounterComponent> value))
			{
				foreach (MyGlobalEncounterComponent item in value)
				{
					if (item.Entity != null)
					{
						list.Add(item.Entity as MyEntity);
					}
				}
				// The set is removed from the dictionary before any entity closes, so nothing
				// later finds this encounter's components under its id.
				m_encounterComponents.Remove(encounterId);
			}
			foreach (MyEntity item2 in list)
			{
				if (item2.MarkedForClose)
				{
					continue;
				}
				if (item2 is MyVoxelMap)
				{
					(item2 as MyVoxelMap).RangeChanged -= OnVoxelChanged;
				}
				if (item2 is MyCubeGrid)
				{
					(item2 as MyCubeGrid).DismountAllCockpits();
				}
				item2.Close();
			}
			// The stored value is the entity id the GPS was attached to, which is what the delete
			// request is keyed on.
			if (m_encountersGps.TryGetValue(encounterId, out long value2))
			{
				MySession.Static.Gpss.SendDeleteContainerGpsRequest(value2);
			}
			m_encountersGps.Remove(encounterId);
			m_encountersTimer.Remove(encounterId);
			// Decremented even when no component set was found for this id.
			m_activeEncounters--;
			MyLog.Default.WriteLine($"Global Encounter - removed - {encounterId}");
		}

		/// <summary>
		/// Queues faction sub-encounters that share the main owner: a random number of picks,
		/// clamped to MAX_SUB_ENCOUNTER_COUNT, each picking a SubEncounter entry (repeats possible)
		/// and a spawn count.
		/// </summary>
		private void GenerateFactionSubEncounters(MySpawnGroupDefinition spawnGroup, long ownerId, Vector3D encounterPosition, long encounterId)
		{
			if (spawnGroup.FactionSubEncounters.Count <= 0 || spawnGroup.MaxFactionSubEncounters <= 0)
			{
				return;
			}
			// Min and max come from the spawn group; the clamp keeps the pick count between 0 and
			// the platform limit.
			int randomInt = MyUtils.GetRandomInt((int)spawnGroup.MinFactionSubEncounters, spawnGroup.MaxFactionSubEncounters + 1);
			randomInt = MathHelper.Clamp(randomInt, 0, MyPlatformGameSettings.MAX_SUB_ENCOUNTER_COUNT);
			for (int i = 0; i < randomInt; i++)
			{
				// Entries with a spawn count of zero or less, or with an unknown SubtypeId, are
				// skipped without retrying.
				SubEncounter randomItemFromList = MyUtils.GetRandomItemFromList(spawnGroup.FactionSubEncounters);
				int randomInt2 = MyUtils.GetRandomInt(randomItemFromList.MinSpawnCount, randomItemFromList.MaxSpawnCount);
				if (randomInt2 <= 0 || !MyDefinitionManager.Static.TryGetSpawnGroupDefinition(randomItemFromList.SubtypeId, out MySpawnGroupDefinition spawnGroup2))
				{
					continue;
				}
				for (int j = 0; j < randomInt2; j++)
				{
					if (GetSpawnPositionAroundCore(encounterPosition, randomItemFromList, spawnGroup2, out Vector3D spawnPosition))
					{
						MyEncounterSpawnInfo item = new MyEncounterSpawnInfo
						{
							EncounterId = encounterId,
							OwnerId = ownerId,
							SpawnGroup = spawnGroup2,
							Position = spawnPosition
						};
						// Positions that fail GetSpawnPositionAroundCore are dropped, so fewer
						// spawns can be queued than were rolled.
						m_spawnQueue.Enqueue(item);
					}
				}
			}
		}

		/// <summary>
		/// Same structure as the faction variant, except each hostile sub-encounter resolves its
		/// own owner from its own spawn group.
		/// </summary>
		private void GenerateHostileSubEncounters(MySpawnGroupDefinition spawnGroup, Vector3D encounterPosition, long encounterId)
		{
			if (spawnGroup.HostileSubEncounters.Count <= 0 || spawnGroup.MaxHostileSubEncounters <= 0)
			{
				return;
			}
			int randomInt = MyUtils.GetRandomInt((int)spawnGroup.MinHostileSubEncounters, spawnGroup.MaxHostileSubEncounters + 1);
			randomInt = MathHelper.Clamp(randomInt, 0, MyPlatformGameSettings.MAX_SUB_ENCOUNTER_COUNT);
			for (int i = 0; i < randomInt; i++)
			{
				SubEncounter randomItemFromList = MyUtils.GetRandomItemFromList(spawnGroup.HostileSubEncounters);
				int randomInt2 = MyUtils.GetRandomInt(randomItemFromList.MinSpawnCount, randomItemFromList.MaxSpawnCount);
				if (randomInt2 <= 0 || !MyDefinitionManager.Static.TryGetSpawnGroupDefinition(randomItemFromList.SubtypeId, out MySpawnGroupDefinition spawnGroup2))
				{
					continue;
				}
				// If any picked group has no owner, the whole loop stops, so later picks are not
				// tried either.
				if (!spawnGroup2.TryGetOwnerId(out long ownerId, checkNpcOwner: true))
				{
					MyLog.Default.WriteLine("Can't spawn global hostile sub encounter. Can't select owner - + " + spawnGroup.Id.SubtypeName);
					break;
				}
				for (int j = 0; j < randomInt2; j++)
				{
					if (GetSpawnPositionAroundCore(encounterPosition, randomItemFromList, spawnGroup2, out Vector3D spawnPosition))
					{
						MyEncounterSpawnInfo item = new MyEncounterSpawnInfo
						{
							EncounterId = encounterId,
							OwnerId = ownerId,
							SpawnGroup = spawnGroup2,
							Position = spawnPosition
						};
						m_spawnQueue.Enqueue(item);
					}
				}
			}
		}

		/// <summary>
		/// Loads each voxel prefab listed by the group, places it at the encounter position plus
		/// its offset, and tags the resulting map as part of this encounter; missing storage files
		/// are skipped.
		/// </summary>
		private void SpawnVoxels(long encounterId, MySpawnGroupDefinition spawnGroup, Vector3D encounterPosition)
		{
			for (int i = 0; i < spawnGroup.Voxels.Count; i++)
			{
				MySpawnGroupDefinition.SpawnGroupVoxel spawnGroupVoxel = spawnGroup.Voxels[i];
				MyStorageBase myStorageBase = MyStorageBase.LoadFromFile(MyWorldGenerator.GetVoxelPrefabPath(spawnGroupVoxel.StorageName));
				if (myStorageBase == null)
				{
					continue;
				}
				Vector3D vector3D = encounterPosition + spawnGroupVoxel.Offset;
				// The name is built from the hash codes of the encounter id, the position and the
				// voxel index, so voxels in one encounter get different names.
				string text = $"GE_Voxel_{encounterId.GetHashCode()}_{vector3D.GetHashCode()}_{i}";
				long storageName = GetAsteroidEntityId(text);
				MyLog.Default.WriteLine($"Global Encounter - spawning voxel - {encounterId} {text} {spawnGroupVoxel.StorageName}");
				MyVoxelMap myVoxelMap;
				// CenterOffset maps get a world matrix, rotated when a non-zero orientation is
				// set; the other overload takes only a position.
				if (spawnGroupVoxel.CenterOffset)
				{
					MatrixD worldMatrix;
					if (spawnGroupVoxel.Orientation.HasValue && spawnGroupVoxel.Orientation.Value != Quaternion.Zero)
					{
						worldMatrix = MatrixD.CreateFromQuaternion(spawnGroupVoxel.Orientation.Value);
						worldMatrix.Translation = vector3D;
					}
					else
					{
						worldMatrix = MatrixD.CreateWorld(vector3D);
					}
					myVoxelMap = MyWorldGenerator.AddVoxelMap(text, myStorageBase, worldMatrix, storageName, fadeIn: false, fadeOut: false);
				}
				else
				{
					myVoxelMap = MyWorldGenerator.AddVoxelMap(text, myStorageBase, vector3D, storageName);
				}
				if (myVoxelMap != null)
				{
					myVoxelMap.IsGlobalEncounterAsteroid = true;
					AddEncounterComponent(encounterId, spawnGroup.Id.SubtypeName, myVoxelMap);
				}
			}
		}

		/// <summary>
		/// Turns a storage name into an entity id deterministically: the 64-bit hash is masked and
		/// a constant high bit is ORed in, so the same name always gives the same id.
		/// </summary>
		public static long GetAsteroidEntityId(string storageName)
		{
			return storageName.GetHashCode64() & 0xFFFFFFFFFFFFFFL | 0x1000000000000000L;
		}

		/// <summary>
		/// Attaches a new component carrying the encounter id and spawn group name, then registers
		/// it; a null entity is logged and ignored.
		/// </summary>
		private void AddEncounterComponent(long encounterId, string spawnGroupName, MyEntity entity, MyGps gps = null)
		{
			if (entity == null)
			{
				MyLog.Default.WriteLine("Entity null when adding encounter component " + encounterId);
				return;
			}
			MyGlobalEncounterComponent myGlobalEncounterComponent = new MyGlobalEncounterComponent();
			myGlobalEncounterComponent.EncounterId = encounterId;
			myGlobalEncounterComponent.SpawnGroupName = spawnGroupName;
			entity.Components.Add(myGlobalEncounterComponent);
			// RegisterEncounter runs before GpsCreated is set, so for new components the GPS
			// mapping comes from OnSpawnFinished; its GpsCreated branch covers components that
			// already carry the flag.
			RegisterEncounter(myGlobalEncounterComponent);
			if (gps != null && gps.EntityId == entity.EntityId)
			{
				myGlobalEncounterComponent.GpsCreated = true;
			}
		}

		/// <summary>
		/// Spawns each prefab of the group at the encounter position plus the prefab's offset;
		/// OnSpawnFinished runs through the callback stack once SpawnPrefab has finished.
		/// </summary>
		private void SpawnGrids(long encounterId, MySpawnGroupDefinition spawnGroup, long ownerId, Vector3D encounterPosition)
		{
			foreach (MySpawnGroupDefinition.SpawnGroupPrefab prefab in spawnGroup.Prefabs)
			{
				List<MyCubeGrid> createdGrids = new List<MyCubeGrid>();
				Vector3D forward = Vector3D.Forward;
				Vector3D left = Vector3D.Up;
				SpawningOptions spawningOptions = SpawningOptions.SpawnRandomCargo | SpawningOptions.UseGridOrigin | SpawningOptions.SetAuthorship;
				// Moving prefabs aim at the world origin, tilted by a random angle from atan(2000
				// / distance) to that plus 0.5 rad around a random azimuth. At 20000 m the tilt is
				// about 0.1 to 0.6 rad, which keeps the path's closest approach to the origin near
				// 2000 m or more.
				if (prefab.Speed > 0f)
				{
					spawningOptions |= (SpawningOptions.RotateFirstCockpitTowardsDirection | SpawningOptions.DisableDampeners);
					float value = (float)Math.Atan(2000.0 / encounterPosition.Length());
					forward = -Vector3D.Normalize(encounterPosition);
					float randomFloat = MyUtils.GetRandomFloat(value, value + 0.5f);
					float randomFloat2 = MyUtils.GetRandomFloat(0f, (float)Math.PI * 2f);
					Vector3D vector3D = Vector3D.CalculatePerpendicularVector(forward);
					Vector3D vector3D2 = Vector3D.Cross(forward, vector3D);
					vector3D *= Math.Sin(randomFloat) * Math.Cos((double)randomFloat2);
					vector3D2 *= Math.Sin(randomFloat) * Math.Sin((double)randomFloat2);
					forward = forward * Math.Cos(randomFloat) + vector3D + vector3D2;
					left = Vector3D.CalculatePerpendicularVector(forward);
				}
				if (prefab.PlaceToGridOrigin)
				{
					spawningOptions |= SpawningOptions.UseGridOrigin;
				}
				if (!spawnGroup.RandomizedPaint)
				{
					spawningOptions |= SpawningOptions.DisableRandomizedPaint;
				}
				else
				{
					spawningOptions |= SpawningOptions.RandomizedPaint;
				}
				if (!spawnGroup.ReactorsOn)
				{
					spawningOptions |= SpawningOptions.TurnOffReactors;
				}
				if (spawnGroup.EnableNpcResources)
				{
					spawningOptions |= SpawningOptions.EnableNpcResources;
				}
				// Captures createdGrids, which SpawnPrefab fills, so the callback sees the spawned
				// grids.
				Stack<Action> callbacks = new Stack<Action>();
				callbacks.Push(delegate
				{
					OnSpawnFinished(encounterId, spawnGroup, encounterPosition, prefab, createdGrids, ownerId);
				});
				MyLog.Default.WriteLine($"Global Encounter - spawning grids - {encounterId} {spawnGroup.Id.SubtypeName}");
				MyPrefabManager.Static.SpawnPrefab(createdGrids, prefab.SubtypeId, encounterPosition + prefab.Position, (Vector3)forward, (Vector3)left, (Vector3)(forward * prefab.Speed), default(Vector3), prefab.BeaconText, null, spawningOptions, ownerId, true, callbacks);
			}
		}

		/// <summary>
		/// Finishes one prefab: creates the encounter GPS if the prefab wants one and none exists,
		/// attaches components to every grid, applies drone AI and raises OnSpawnGroupGridsCreated.
		/// An empty result does nothing.
		/// </summary>
		private void OnSpawnFinished(long encounterId, MySpawnGroupDefinition spawnGroup, Vector3D encounterPosition, MySpawnGroupDefinition.SpawnGroupPrefab selectedPrefab, List<MyCubeGrid> createdGrids, long ownerId)
		{
			if (createdGrids.Count == 0)
			{
				return;
			}
			MyGps myGps = null;
			// Only the first GPS-flagged prefab of an encounter creates a marker; it is tied to
			// that prefab's first grid and sent to all players with identity 0.
			if (selectedPrefab.GpsGrid && !m_encountersGps.ContainsKey(encounterId))
			{
				string @string = MyTexts.GetString(MySpaceTexts.GlobalEncounter_GPS_Name);
				long entityId = createdGrids[0].EntityId;
				MyGps myGps2 = new MyGps
				{
					ShowOnHud = true,
					Name = @string,
					DisplayName = @string,
					Coords = encounterPosition,
					Description = string.Empty,
					AlwaysVisible = true,
					GPSColor = m_definition.GpsColor,
					IsGlobalEncounterGPS = true,
					EntityId = entityId
				};
				m_encountersGps[encounterId] = entityId;
				MySession.Static.Gpss.SendAddGpsRequest(0L, ref myGps2, entityId);
				myGps = myGps2;
			}
			// The GPS object is passed so the grid whose entity id matches gets GpsCreated set.
			foreach (MyCubeGrid createdGrid in createdGrids)
			{
				AddEncounterComponent(encounterId, spawnGroup.Id.SubtypeName, createdGrid, myGps);
			}
			string behaviour = selectedPrefab.Behaviour;
			if (!string.IsNullOrWhiteSpace(behaviour))
			{
				foreach (MyCubeGrid createdGrid2 in createdGrids)
				{
					if (!MyDroneAI.SetAIToGrid(createdGrid2, behaviour, selectedPrefab.BehaviourActivationDistance))
					{
						MyLog.Default.Error("Could not inject AI to encounter {0}. No remote control.", createdGrid2.DisplayName);
					}
				}
			}
			MySpawnGroupDefinition.OnSpawnGroupGridsCreated?.Invoke(createdGrids, spawnGroup, ownerId);
		}

		/// <summary>
		/// Picks a random planet and samples up to 10 random points on a sphere around its centre,
		/// each checked for free space; fails if there are no planets, the distances are inverted
		/// or no free point is found.
		/// </summary>
		private bool GetSpawnPositionNearPlanet(MySpawnGroupDefinition spawnGroup, out Vector3D spawnPosition)
		{
			spawnPosition = Vector3D.Zero;
			List<MyPlanet> planets = MyPlanets.GetPlanets();
			if (planets.Count == 0)
			{
				MyLog.Default.WriteLine("Can't spawn global encounter. There is no planet - + " + spawnGroup.Id.SubtypeName);
				return false;
			}
			MyPlanet randomItemFromList = MyUtils.GetRandomItemFromList(planets);
			MyGravityProviderComponent myGravityProviderComponent = randomItemFromList.Components.Get<MyGravityProviderComponent>();
			// The base radius is the gravity limit when the planet has a gravity component,
			// otherwise its maximum radius. Gravity limit 60000, proximity 5000 and spawn radius
			// 2000 give a 67000 m sphere.
			float num = randomItemFromList.MaximumRadius;
			if (myGravityProviderComponent != null)
			{
				num = myGravityProviderComponent.GravityLimit;
			}
			int num2 = Math.Max(0, spawnGroup.GlobalEncounterSettings.MinPlanetProximityDistance);
			int num3 = Math.Max(0, spawnGroup.GlobalEncounterSettings.MaxPlanetProximityDistance);
			if (num2 > num3)
			{
				MyLog.Default.WriteLine("Can't spawn global encounter. Max distance is smaller than min distance - + " + spawnGroup.Id.SubtypeName);
				return false;
			}
			// Negative min and max distances were raised to 0 above; the random proximity is added
			// to the base radius, then the group's spawn radius.
			int randomInt = MyUtils.GetRandomInt(num2, num3);
			num += (float)randomInt;
			num += spawnGroup.SpawnRadius;
			BoundingSphereD queryVolume = new BoundingSphereD(randomItemFromList.PositionComp.GetPosition(), num);
			Vector3D? vector3D = null;
			// TestPlaceInSpace returns a usable position for a sphere of SpawnRadius, or null; the
			// first non-null result is used.
			for (int i = 0; i < 10; i++)
			{
				Vector3D? vector3D2 = MyUtils.GetRandomBorderPosition(ref queryVolume);
				vector3D = MyEntities.TestPlaceInSpace(vector3D2.Value, spawnGroup.SpawnRadius);
				if (vector3D.HasValue)
				{
					break;
				}
			}
			if (!vector3D.HasValue)
			{
				MyLog.Default.WriteLine("Place to spawn global encounter not found - + " + spawnGroup.Id.SubtypeName);
				return false;
			}
			spawnPosition = vector3D.Value;
			return true;
		}

		/// <summary>
		/// Picks a distance from the world origin within the group's min and max, capped by the
		/// world's safe half extent in limited worlds, and samples up to 10 points on that sphere.
		/// </summary>
		private bool GetSpawnPositionInSpace(MySpawnGroupDefinition spawnGroup, out Vector3D spawnPosition)
		{
			spawnPosition = Vector3D.Zero;
			int num = Math.Max(0, spawnGroup.GlobalEncounterSettings.MinDistanceFromCenter);
			int num2 = Math.Max(0, spawnGroup.GlobalEncounterSettings.MaxDistanceFromCenter);
			// Min 10000, max 50000 and a limited world with half extent 30000 give a 20000 m span;
			// the sphere radius is a random 10000..30000 plus the spawn radius.
			float num3 = Math.Min(MySession.WorldSafeHalfExtent(), (float)num2);
			float num4 = (!MySession.IsWorldLimited()) ? num2 : num3;
			float num5 = num4 - (float)num;
			if (num5 < 0f)
			{
				MyLog.Default.WriteLine("Can't spawn global encounter. Min distance is smaller than max distance of the world - + " + spawnGroup.Id.SubtypeName);
				return false;
			}
			float spawnRadius = spawnGroup.SpawnRadius;
			if (spawnRadius > num5)
			{
				MyLog.Default.WriteLine("Can't spawn global encounter. It's bigger than distance between min and max - + " + spawnGroup.Id.SubtypeName);
				return false;
			}
			// The spawn radius must fit within the span, checked above, before it is added to the
			// radius.
			float num6 = (float)MyUtils.GetRandomInt(num, (int)num4) + spawnRadius;
			BoundingSphereD queryVolume = new BoundingSphereD(Vector3D.Zero, num6);
			Vector3D? vector3D = null;
			for (int i = 0; i < 10; i++)
			{
				Vector3D? vector3D2 = MyUtils.GetRandomBorderPosition(ref queryVolume);
				vector3D = MyEntities.TestPlaceInSpace(vector3D2.Value, spawnRadius);
				if (vector3D.HasValue)
				{
					break;
				}
			}
			if (!vector3D.HasValue)
			{
				MyLog.Default.WriteLine("Place to spawn global encounter not found - + " + spawnGroup.Id.SubtypeName);
				return false;
			}
			spawnPosition = vector3D.Value;
			return true;
		}

		/// <summary>
		/// Same sampling as GetSpawnPositionInSpace, but centred on the encounter core, with the
		/// sub-encounter's min and max distance and no world-size cap.
		/// </summary>
		private bool GetSpawnPositionAroundCore(Vector3D encounterPosition, SubEncounter subEncounter, MySpawnGroupDefinition subEncounterSpawnGroup, out Vector3D spawnPosition)
		{
			spawnPosition = Vector3D.Zero;
			int minDistanceFromCore = subEncounter.MinDistanceFromCore;
			int maxDistanceFromCore = subEncounter.MaxDistanceFromCore;
			if (minDistanceFromCore > maxDistanceFromCore)
			{
				MyLog.Default.WriteLine("Can't spawn global sub encounter. Min distance is smaller than max distance of the world - + " + subEncounterSpawnGroup.Id.SubtypeName);
				return false;
			}
			float spawnRadius = subEncounterSpawnGroup.SpawnRadius;
			int num = maxDistanceFromCore - minDistanceFromCore;
			if (spawnRadius > (float)num)
			{
				MyLog.Default.WriteLine("Can't spawn global sub encounter. It's bigger than distance between min and max - + " + subEncounterSpawnGroup.Id.SubtypeName);
				return false;
			}
			float num2 = (float)MyUtils.GetRandomInt(minDistanceFromCore, maxDistanceFromCore) + spawnRadius;
			BoundingSphereD queryVolume = new BoundingSphereD(encounterPosition, num2);
			Vector3D? vector3D = null;
			for (int i = 0; i < 10; i++)
			{
				Vector3D? vector3D2 = MyUtils.GetRandomBorderPosition(ref queryVolume);
				vector3D = MyEntities.TestPlaceInSpace(vector3D2.Value, spawnRadius);
				if (vector3D.HasValue)
				{
					break;
				}
			}
			if (!vector3D.HasValue)
			{
				MyLog.Default.WriteLine("Place to spawn global sub encounter not found - + " + subEncounterSpawnGroup.Id.SubtypeName);
				return false;
			}
			spawnPosition = vector3D.Value;
			return true;
		}

		/// <summary>
		/// Weighted roulette pick: rolls in 0..total and takes the first enabled group whose
		/// cumulative value is at least the roll; returns null when there are no global-encounter
		/// groups.
		/// </summary>
		private MySpawnGroupDefinition PickRandomSpawnGroup()
		{
			if (m_spawnGroupCumulativeFrequencies.Count == 0)
			{
				return null;
			}
			float randomFloat = MyUtils.GetRandomFloat(0f, m_spawnGroupTotalFrequencies);
			int i;
			// Frequencies 2, 3, 5 (cumulative 2, 5, 10) with a roll of 4 select index 1; if index
			// 1 is disabled, the scan moves on to index 2.
			for (i = 0; i < m_spawnGroupCumulativeFrequencies.Count && (!(randomFloat <= m_spawnGroupCumulativeFrequencies[i]) || !m_spawnGroups[i].Enabled); i++)
			{
			}
			// If the scan runs past the end, the last group in the array is returned.
			if (i >= m_spawnGroupCumulativeFrequencies.Count)
			{
				i = m_spawnGroupCumulativeFrequencies.Count - 1;
			}
			return m_spawnGroups[i];
		}

		/// <summary>
		/// Adds the component to its encounter's set; the first component of an id counts a new
		/// active encounter and assigns a random removal timer. The RegisteredAsEncounter flag
		/// makes repeat calls no-ops.
		/// </summary>
		internal void RegisterEncounter(MyGlobalEncounterComponent globalEncounterComponent)
		{
			if (!Sync.IsServer || globalEncounterComponent.RegisteredAsEncounter)
			{
				return;
			}
			long encounterId = globalEncounterComponent.EncounterId;
			// Creating the set and incrementing the counter happen together under the lock, so two
			// components of one id cannot both count as new.
			lock (lockObject)
			{
				if (m_encounterComponents.TryGetValue(encounterId, out HashSet<MyGlobalEncounterComponent> value))
				{
					value.Add(globalEncounterComponent);
				}
				else
				{
					HashSet<MyGlobalEncounterComponent> value2 = new HashSet<MyGlobalEncounterComponent>
					{
						globalEncounterComponent
					};
					m_encounterComponents[encounterId] = value2;
					m_activeEncounters++;
					// Claim events are attached only while at least one encounter exists;
					// UnregisterEncounter and ResetGlobalEncounters detach them.
					if (m_activeEncounters == 1)
					{
						MyNPCGridClaimSessionComponent.Static.ClaimTimerStarted += OnClaimTimerStarted;
						MyNPCGridClaimSessionComponent.Static.GridUnregistered += OnGridClaimed;
					}
					// The maximum is clamped to 21..1440 and the minimum to 20..1440 minutes, and
					// the timer is a random value between them; a timer restored by Init is left
					// as it is.
					if (MySession.Static.Settings.GlobalEncounterEnableRemovalTimer && !m_encountersTimer.ContainsKey(encounterId))
					{
						int clampInt = MyUtils.GetClampInt(MySession.Static.Settings.GlobalEncounterMaxRemovalTimer, 21, 1440);
						int clampInt2 = MyUtils.GetClampInt(MySession.Static.Settings.GlobalEncounterMinRemovalTimer, 20, 1440);
						m_encountersTimer[encounterId] = MyUtils.GetRandomInt(clampInt2, clampInt);
					}
				}
			}
			// Rebuilds the GPS mapping from components already flagged as the GPS carrier.
			if (globalEncounterComponent.GpsCreated && !m_encountersGps.ContainsKey(encounterId))
			{
				m_encountersGps[encounterId] = globalEncounterComponent.Entity.EntityId;
			}
			MyVoxelMap myVoxelMap;
			// Asteroids are watched for edits so an edited one can leave the encounter.
			if ((myVoxelMap = (globalEncounterComponent.Entity as MyVoxelMap)) != null)
			{
				myVoxelMap.RangeChanged += OnVoxelChanged;
			}
			globalEncounterComponent.RegisteredAsEncounter = true;
		}

		/// <summary>
		/// Any voxel change removes the asteroid's encounter component, so removing the encounter
		/// later does not close it.
		/// </summary>
		private void OnVoxelChanged(MyVoxelBase storage, Vector3I minVoxelChanged, Vector3I maxVoxelChanged, MyStorageDataTypeFlags changedData)
		{
			if (storage.Components.TryGet(out MyGlobalEncounterComponent myGlobalEncounterComponent))
			{
				storage.Components.Remove(myGlobalEncounterComponent);
			}
		}

		/// <summary>
		/// When a grid leaves the claim system, its component and those of the same encounter's
		/// uncorrupted asteroids from the same spawn group are removed, so removal no longer closes
		/// them.
		/// </summary>
		private void OnGridClaimed(IMyCubeGrid grid)
		{
			if (grid.Components.TryGet(out MyGlobalEncounterComponent myGlobalEncounterComponent))
			{
				string spawnGroupName = myGlobalEncounterComponent.SpawnGroupName;
				long encounterId = myGlobalEncounterComponent.EncounterId;
				grid.Components.Remove(myGlobalEncounterComponent);
				// Matching components are gathered into a list first and removed afterwards, so
				// the set is never changed while it is being enumerated.
				if (m_encounterComponents.TryGetValue(encounterId, out HashSet<MyGlobalEncounterComponent> value))
				{
					List<MyGlobalEncounterComponent> list = new List<MyGlobalEncounterComponent>();
					foreach (MyGlobalEncounterComponent item in value)
					{
						if (item.Entity is MyVoxelMap && !item.Entity.MarkedForClose && item.SpawnGroupName == spawnGroupName)
						{
							list.Add(item);
						}
					}
					foreach (MyGlobalEncounterComponent item2 in list)
					{
						item2.Entity.Components.Remove(item2);
					}
				}
			}
		}

		/// <summary>
		/// Aligns a started claim timer with the encounter's removal timer, and restarts the minute
		/// count so the next decrement is a full minute away.
		/// </summary>
		private void OnClaimTimerStarted(long gridEntityId)
		{
			if (!MyEntities.TryGetEntityById(gridEntityId, out MyEntity entity) || !entity.Components.TryGet(out MyGlobalEncounterComponent myGlobalEncounterComponent))
			{
				return;
			}
			long encounterId = myGlobalEncounterComponent.EncounterId;
			if (MySession.Static.NPCGridClaimSystem == null)
			{
				return;
			}
			if (MySession.Static.Settings.GlobalEncounterEnableRemovalTimer)
			{
				if (m_encountersTimer.TryGetValue(encounterId, out int value))
				{
					// If more minutes remain than the claim limit, claim timers start from zero
					// and the encounter timer is cut to the limit.
					if (value > MySession.Static.Settings.NPCGridClaimTimeLimit)
					{
						SetClaimTimerOnEncounter(encounterId, 0);
						m_encountersTimer[encounterId] = MySession.Static.Settings.NPCGridClaimTimeLimit;
					}
					else
					{
						// Otherwise the claim timers are advanced by the difference times 3600;
						// with a limit of 30 and 10 minutes left, that is 20 × 3600 = 72000.
						int num = (MySession.Static.Settings.NPCGridClaimTimeLimit - value) * 60 * 60;
						SetClaimTimerOnEncounter(encounterId, num);
					}
					m_minuteTimer = 0;
					m_secondTimer = MySandboxGame.TotalGamePlayTimeInMilliseconds;
				}
				else
				{
					MyLog.Default.WriteLine("Global encounter timer not found - " + encounterId);
				}
			}
			else
			{
				SetClaimTimerOnEncounter(encounterId, 0);
			}
		}

		/// <summary>
		/// Sends the elapsed-frame value to every grid of the encounter that is still open.
		/// </summary>
		private void SetClaimTimerOnEncounter(long encounterId, int timerInFrames)
		{
			IMyNPCGridClaimSessionComponent npcGridClaimSystem = MySession.Static.NPCGridClaimSystem;
			if (m_encounterComponents.TryGetValue(encounterId, out HashSet<MyGlobalEncounterComponent> value))
			{
				// The handler is detached during the requests, so a ClaimTimerStarted raised while
				// they are sent does not call back into OnClaimTimerStarted.
				MyNPCGridClaimSessionComponent.Static.ClaimTimerStarted -= OnClaimTimerStarted;
				foreach (MyGlobalEncounterComponent item in value)
				{
					if (item.Entity != null && !item.Entity.MarkedForClose && item.Entity is MyCubeGrid)
					{
						npcGridClaimSystem.RequestSetFramesElapsed(item.Entity.EntityId, timerInFrames);
					}
				}
				MyNPCGridClaimSessionComponent.Static.ClaimTimerStarted += OnClaimTimerStarted;
			}
		}

		/// <summary>
		/// Reverses RegisterEncounter for one component: when the last component of an id goes, the
		/// encounter stops counting as active and its GPS is deleted.
		/// </summary>
		internal void UnregisterEncounter(MyGlobalEncounterComponent globalEncounterComponent)
		{
			if (!Sync.IsServer || !globalEncounterComponent.RegisteredAsEncounter)
			{
				return;
			}
			long encounterId = globalEncounterComponent.EncounterId;
			if (m_encounterComponents.TryGetValue(encounterId, out HashSet<MyGlobalEncounterComponent> value))
			{
				value.Remove(globalEncounterComponent);
				// Only the emptied set deletes the GPS; the entity that carried it may already be
				// gone.
				if (value.Count == 0)
				{
					m_encounterComponents.Remove(encounterId);
					m_activeEncounters--;
					if (m_encountersGps.TryGetValue(encounterId, out long value2))
					{
						MySession.Static.Gpss.SendDeleteContainerGpsRequest(value2);
						m_encountersGps.Remove(encounterId);
					}
				}
			}
			globalEncounterComponent.RegisteredAsEncounter = false;
			// Claim events are detached once no encounter is active, mirroring their attachment in
			// RegisterEncounter.
			if (m_activeEncounters == 0)
			{
				MyNPCGridClaimSessionComponent.Static.ClaimTimerStarted -= OnClaimTimerStarted;
				MyNPCGridClaimSessionComponent.Static.GridUnregistered -= OnGridClaimed;
			}
			MyVoxelMap myVoxelMap;
			if ((myVoxelMap = (globalEncounterComponent.Entity as MyVoxelMap)) != null)
			{
				myVoxelMap.RangeChanged -= OnVoxelChanged;
			}
		}

		/// <summary>
		/// Moves the last spawn time back by a full GlobalEncounterTimer interval, so the next
		/// update passes the interval check; 30 minutes moves it back 1,800,000 ms. The cap still
		/// applies.
		/// </summary>
		internal void ForceGlobalEncounterSpawn()
		{
			m_currentSpawnTimer = MySandboxGame.TotalGamePlayTimeInMilliseconds - MySession.Static.Settings.GlobalEncounterTimer * ONE_MINUTE * 1000;
		}

		/// <summary>
		/// Closes every open entity of every encounter and clears all tracking, GPS markers and
		/// timers, leaving the generator with no active encounters.
		/// </summary>
		internal void ResetGlobalEncounters()
		{
			List<MyEntity> list = new List<MyEntity>();
			foreach (HashSet<MyGlobalEncounterComponent> value in m_encounterComponents.Values)
			{
				foreach (MyGlobalEncounterComponent item in value)
				{
					if (item.Entity != null && !item.Entity.MarkedForClose)
					{
						list.Add(item.Entity as MyEntity);
					}
				}
			}
			// The sets are cleared and the counter zeroed before entities close, so nothing
			// removed afterwards is counted again.
			m_encounterComponents.Clear();
			m_activeEncounters = 0;
			MyNPCGridClaimSessionComponent.Static.ClaimTimerStarted -= OnClaimTimerStarted;
			MyNPCGridClaimSessionComponent.Static.GridUnregistered -= OnGridClaimed;
			foreach (MyEntity item2 in list)
			{
				if (item2 is MyVoxelMap)
				{
					(item2 as MyVoxelMap).RangeChanged -= OnVoxelChanged;
				}
				if (item2 is MyCubeGrid)
				{
					(item2 as MyCubeGrid).DismountAllCockpits();
				}
				item2.Close();
			}
			foreach (long value2 in m_encountersGps.Values)
			{
				MySession.Static.Gpss.SendDeleteContainerGpsRequest(value2);
			}
			m_encountersGps.Clear();
			m_encountersTimer.Clear();
		}

		/// <summary>
		/// The chosen subtype is used on the next spawn attempt, which ForceGlobalEncounterSpawn
		/// makes due immediately.
		/// </summary>
		internal void SpawnSelectedGlobalEncounter(string spawnGroupSubtype)
		{
			m_selectedSpawnGroup = spawnGroupSubtype;
			ForceGlobalEncounterSpawn();
		}

		/// <summary>
		/// Sets every timed encounter to one minute and starts the tick count at 50, so about 10
		/// one-second ticks later the minute step reaches 0 and removes them; clients are shown 10
		/// seconds meanwhile.
		/// </summary>
		internal void ForceGlobalEncounterDespawn()
		{
			foreach (long key in m_encounterComponents.Keys)
			{
				if (m_encountersTimer.TryGetValue(key, out int _))
				{
					m_encountersTimer[key] = 1;
					m_secondTimer = MySandboxGame.TotalGamePlayTimeInMilliseconds;
					// 50 plus 10 ticks reaches ONE_MINUTE, the value the removal branch in
					// UpdateBeforeSimulation waits for.
					m_minuteTimer = 50;
					if (m_encountersGps.TryGetValue(key, out long value))
					{
						MyMultiplayer.RaiseStaticEvent((IMyEventOwner x) => UpdateGPSRemainingTime, value, 10);
					}
				}
			}
		}
	}
}
