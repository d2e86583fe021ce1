/*
 * Declares the defensive combat block's constants, fields and public properties that the autopilot
 * half works with. Player settings are Sync values, most of them writable from both sides, while
 * the search interval, target lock data and current flee coordinates come only from the server.
 * The flee waypoint property mirrors its coordinates into m_currentFleeCoordinates, which
 * IsFleeing reads, so clients see the flee state too.
 */
using System;
using System.Text;
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Utils;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.GUI;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.Weapons;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using Sandbox.ModAPI.Ingame;
using SpaceEngineers.Game.EntityComponents.Blocks;
using VRage;
using VRage.Game;
using VRage.Game.Components.Interfaces;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.AI;
using VRage.Library.Utils;
using VRage.Network;
using VRage.Sync;
using VRage.ModAPI;
using VRage.Utils;
using VRageMath;
using VRageRender;

namespace SpaceEngineers.Game.Entities.Blocks
{
    [MyCubeBlockType(typeof(MyObjectBuilder_DefensiveCombatBlock))]
    [MyTerminalInterface(new[] { typeof(Sandbox.ModAPI.IMyDefensiveCombatBlock), typeof(Sandbox.ModAPI.Ingame.IMyDefensiveCombatBlock) })]
    public sealed partial class MyDefensiveCombatBlock : MyFunctionalBlock, Sandbox.ModAPI.IMyDefensiveCombatBlock, IMyTargetLockingCapableEntity
    {
        // Bounds in seconds for the search interval; SecondsRemaining subtracts elapsed seconds
        // from it.
        private const int MIN_UPDATE_TARGET_INTERVAL = 5;
        private const int MAX_UPDATE_TARGET_INTERVAL = 60;
        // Used as each flee waypoint's DistancePrecisionMultiplier and in the planet minimum
        // height calculation.
        private const float FLEE_DISTANCE_PRECISION_MULTIPLIER = 45;
        // Number of smoothing passes over surface flee paths.
        private const int EQUALIZE_TIMES = 1;
        // Passed to the AI system as the evasive maneuver interval and duration while evasive
        // maneuvers are on; 0, 0 turns them off.
        private const int EVASIVE_MANEUVERS_INTERVAL = 180;
        private const int EVASIVE_MANEUVERS_DURATION = 40;
        
        private readonly Sync<FleeTrigger, SyncDirection.BothWays> m_fleeTrigger;
        private readonly Sync<long, SyncDirection.BothWays> m_selectedBeaconEntityId;
        private readonly Sync<GpsInfo?, SyncDirection.BothWays> m_selectedGpsHash;
        private readonly Sync<float, SyncDirection.BothWays> m_waypointZoneSize;
        private readonly Sync<Vector3D, SyncDirection.BothWays> m_customFleeCoordinates;
        private readonly Sync<bool, SyncDirection.BothWays> m_useCustomFleeCoordinates;
        private readonly Sync<bool, SyncDirection.BothWays> m_lockTarget;
        private readonly Sync<int, SyncDirection.FromServer> m_updateTargetInterval;
        private readonly Sync<MyCharacter.MyTargetData, SyncDirection.FromServer> m_targetData;
        private readonly Sync<bool, SyncDirection.BothWays> m_canTargetCharacters;
        private readonly Sync<float, SyncDirection.BothWays> m_fleeDistance;
        private readonly Sync<bool, SyncDirection.BothWays> m_evasiveManeuvers;
        private readonly Sync<float, SyncDirection.BothWays> m_evasiveManeuverAngle;
        private readonly Sync<float, SyncDirection.BothWays> m_evasiveManeuverIntervalRange;
        private readonly Sync<FleeMode, SyncDirection.BothWays> m_fleeMode;
        // Holds the current flee waypoint's coordinates, or null when not fleeing.
        private readonly Sync<Vector3D?, SyncDirection.FromServer> m_currentFleeCoordinates;

        private MySearchEnemyComponent m_searchEnemyComponent;
        // Scripts call Flee without force, so the usual enemy, working and in-progress checks
        // apply.
        void Sandbox.ModAPI.Ingame.IMyDefensiveCombatBlock.Flee() => Flee(false);

        public event Action<Sandbox.ModAPI.IMyDefensiveCombatBlock, bool> IsFleeingChanged;

        private MyAutopilotWaypoint m_fleeWaypoint2;
        // Writing this keeps m_currentFleeCoordinates in step. It raises IsFleeingChanged only
        // when changing between null and non-null, and only while m_ignoreWpChangedEvent is false.
        // In that same case, clearing it resets the planet minimum height to -1.
        private MyAutopilotWaypoint m_fleeWaypoint
        {
            get => m_fleeWaypoint2;
            set
            {
                if (m_fleeWaypoint2 != value)
                {
                    var previousWaypoint = m_fleeWaypoint2;
                    m_fleeWaypoint2 = value;
                    m_currentFleeCoordinates.Value = value?.Coords;
                    if ((value == null || previousWaypoint == null) && !m_ignoreWpChangedEvent)
                    {
                        if (m_fleeWaypoint == null)
                        {
                            m_fleeMinHeightOnPlanets = -1;
                        }
                        IsFleeingChanged?.InvokeIfNotNull(this, m_fleeWaypoint != null);
                    }
                }
            }
        }

        private int m_previousSecondsRemaining;
        // Powered when the electricity input meets the required input; false when there is no
        // resource sink.
        public bool IsPowered => ResourceSink != null && ResourceSink.CurrentInputByType(MyResourceDistributorComponent.ElectricityId) >= ResourceSink.RequiredInput;
        public bool IsFleeing => m_currentFleeCoordinates.Value.HasValue;
        private MyAiBlockPowerComponent m_powerComponent;
        private bool m_isActive;
        // Loaded from the save in Init. TriggerToolbar fires only when the new state differs from
        // it, and null differs from both.
        private Nullable<bool> m_prevToolbarState = false;
        private Tuple<string, object> m_customPositionTuple;
        private MyTargetLockingBlockComponent m_targetLocking;

        // Game time in milliseconds of the last search; the countdown is measured from it.
        private int m_lastScan = MySandboxGame.TotalGamePlayTimeInMilliseconds;

        // Whole seconds to the next search, never below 0. On the server, with a 10 s interval and
        // 3500 ms since the last scan, truncation gives 10 - 3 = 7. At 12000 ms it gives 10 - 12 =
        // -2, which is returned as 0. Clients return the last broadcast value.
        public int SecondsRemaining
        {
            get
            {
                int ms = 0;
                if (Sync.IsServer)
                {
                    ms = m_updateTargetInterval - (int)((MySandboxGame.TotalGamePlayTimeInMilliseconds - m_lastScan) / 1000f);
                }
                else
                {
                    ms = m_secondsRemaining;
                }
                if (ms < 0)
                {
                    ms = 0;
                }
                return ms;
            }
        }

        // Stays -1 until the server's first broadcast; SecondsRemaining shows that as 0.
        private int m_secondsRemaining = -1;
        public Sync<MyCharacter.MyTargetData, SyncDirection.FromServer> TargetLockData => m_targetData;

        public FleeTrigger FleeTrigger
        {
            get { return m_fleeTrigger.Value; }
            set { m_fleeTrigger.Value = value; }
        }

        public long? FleeBeaconEntityId
        {
            // 0 means no beacon; the property maps it to and from null.
            get { return m_selectedBeaconEntityId.Value != 0 ? m_selectedBeaconEntityId.Value : (long?)null; }
            set { m_selectedBeaconEntityId.Value = value ?? 0; }
        }

        public Vector3D? FleeCoordinates => GetFleeCoordinates();

        public float WaypointZoneSize
        {
            get
            {
                return m_waypointZoneSize.Value;
            }
            set
            {
                // Clamped to the definition's zone size limits before it is stored.
                var val = MathHelper.Clamp(value, (float)BlockDefinition.WaypointReachedZoneSizeMin, (float)BlockDefinition.WaypointReachedZoneSizeMax);
                m_waypointZoneSize.Value = val;
            }
        }

        GpsInfo? Sandbox.ModAPI.Ingame.IMyDefensiveCombatBlock.FleeGps => m_selectedGpsHash.Value;
        public GpsInfo? FleeGps
        {
            get { return m_selectedGpsHash.Value; }
            set { m_selectedGpsHash.Value = value; }
        }

        public Vector3D? CustomFleeCoordinates
        {
            // Custom coordinates count only while the use flag is set; setting null zeroes them
            // and clears the flag.
            get { return m_useCustomFleeCoordinates ? m_customFleeCoordinates.Value : (Vector3D?)null; }
            set
            {
                if (value != null)
                {
                    m_customFleeCoordinates.Value = value.Value;
                    m_useCustomFleeCoordinates.Value = true;
                }
                else
                {
                    m_customFleeCoordinates.Value = Vector3D.Zero;
                    m_useCustomFleeCoordinates.Value = false;
                }
            }
        }

        public bool LockTarget
        {
            get { return m_lockTarget.Value; }
            set { m_lockTarget.Value = value; }
        }

        Sandbox.ModAPI.Ingame.IMySearchEnemyComponent Sandbox.ModAPI.Ingame.IMyDefensiveCombatBlock.SearchEnemyComponent => m_searchEnemyComponent;
        public Sandbox.ModAPI.IMySearchEnemyComponent SearchEnemyComponent => m_searchEnemyComponent;
        public bool HasEnemy => m_searchEnemyComponent != null && m_searchEnemyComponent.FoundEnemy != null;
        public MyEntity Enemy
        {
            get
            {
                if (m_searchEnemyComponent != null && m_searchEnemyComponent.FoundEnemy != null)
                    return (MyEntity)m_searchEnemyComponent.FoundEnemy;
                return null;
            }
        }
        private MyToolbar m_waypointActionsToolbar = new MyToolbar(MyToolbarType.ButtonPanel, 2, 10);

        // -1 means the minimum flight height above planets has to be measured again.
        private float m_fleeMinHeightOnPlanets = -1;

        private bool m_firstFrameInitNeeded = true;

        // Starts a day in the past, so the first interval check in flee-away mode passes at once.
        private TimeSpan m_lastTimeAwayFromTargetFleeWPGenerated = TimeSpan.FromDays(-1);

        private bool m_ignoreWpChangedEvent = false;

        // Last seen enemy position, saved and restored, which flee-away mode uses to continue and
        // to stop after the enemy is lost.
        private Vector3D? m_lastKnownEnemyPosition = null;

        public MyDefensiveCombatBlock() : base()
        {
            // The block itself is this entry's data, which SelectedBeaconChanged uses to recognize
            // the custom-position pick.
            m_customPositionTuple =
                new Tuple<string, object>(MyTexts.GetString(MySpaceTexts.DefensiveCombatBlock_HitAndRun_CustomWaypoint),
                    this);
        }

        // Zone size before the latest change, compared in WaypointZoneSizeOnValueChanged.
        private float m_previousWpZoneSize;
        // A legacy GPS selection that awaits lookup in UpdateOnceBeforeFrame.
        private GpsInfo? m_newGpsInfo;
    }
}
