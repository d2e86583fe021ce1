/*
 * Serves as an autopilot flight block that hands its movement logic to the MyAutopilotComponent
 * fetched in Init, and links that component to the grid's AI block system. On the server it
 * subscribes to the AI block system's waypoint, look-at, work-area, rotation and activation events
 * and forwards each one to the autopilot component. Every non-dedicated instance watches gyro
 * count and thruster coverage to keep a local set of error flags. A server-synced error set and
 * the local set are ORed together for the HUD text, the detailed info and the warning emissive.
 * SubscribeGridEvents and UnsubscribeGridEvents move these hooks when the block is created, moves
 * to another grid or closes. Most character-control members required by the controllable-entity
 * interfaces are empty or return constants.
 */
using VRage;
using System;
using System.Linq;
using VRage.Collections;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.Entity.UseObject;
using VRage.Game.GUI.TextPanel;
using VRage.Game.ModAPI;
using VRage.Game.ModAPI.Ingame.Utilities;
using VRage.Input;
using VRage.Network;
using VRage.Sync;
using VRage.Groups;
using VRage.ModAPI;
using VRage.ObjectBuilders;
using VRage.Utils;
using VRage.Game;
using VRageMath;
using VRage.Game.ModAPI.Interfaces;
using SpaceEngineers.Game.EntityComponents.Blocks;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Utils;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.EntityComponents.Character;
using Sandbox.Game.Entities.Interfaces;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.SessionComponents.Clipboard;
using Sandbox.Game.Weapons;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using Sandbox.ModAPI;
using Sandbox.ModAPI.Ingame;
using System.Collections.Generic;
using System.Text;

namespace SpaceEngineers.Game.Entities.Blocks
{
	[Sandbox.Game.Entities.Cube.MyCubeBlockType(typeof(Sandbox.Common.ObjectBuilders.MyObjectBuilder_FlightMovementBlock))]
	[Sandbox.ModAPI.MyTerminalInterface(new System.Type[] { typeof(Sandbox.ModAPI.IMyFlightMovementBlock), typeof(Sandbox.ModAPI.Ingame.IMyFlightMovementBlock) })]
	public sealed class MyFlightMovementBlock : Sandbox.Game.Entities.Cube.MyFunctionalBlock, Sandbox.Game.Entities.IMyControllableEntity, VRage.Game.ModAPI.Interfaces.IMyControllableEntity, VRage.ModAPI.IMyEntity, VRage.Game.ModAPI.Ingame.IMyEntity, VRage.Game.Components.IMyComponentOwner<Sandbox.Game.EntityComponents.MyAutopilotComponent>, Sandbox.Game.Entities.Interfaces.IMyShipControl, Sandbox.Game.Entities.IMyParallelUpdateable, Sandbox.Game.Entities.Interfaces.IMyAutopilotable, Sandbox.ModAPI.IMyFlightMovementBlock, Sandbox.ModAPI.Ingame.IMyFlightMovementBlock, Sandbox.ModAPI.Ingame.IMyFunctionalBlock, Sandbox.ModAPI.Ingame.IMyTerminalBlock, VRage.Game.ModAPI.Ingame.IMyCubeBlock, Sandbox.ModAPI.IMyFunctionalBlock, Sandbox.ModAPI.IMyTerminalBlock, VRage.Game.ModAPI.IMyCubeBlock
	{
		// Bit flags, so several errors can hold at once and are combined with OR. NoGyro and
		// NoThrustInAllDirections are kept in the local set. CollisionAvoidanceError is kept in
		// the synced set.
		[Flags]
		private enum ErrorStates : int
		{
			None = 0x0,
			NoGyro = 0x1,
			NoThrustInAllDirections = 0x2,
			MinHeightGreaterThanHomeMaxRange = 0x4,
			CollisionAvoidanceError = 0x8,
		}
		// Assigned in Init from the block's own components. Many members below use it without a
		// null check, so they need Init to have run first.
		private Sandbox.Game.EntityComponents.MyAutopilotComponent m_autopilotComponent;
		private Sandbox.Game.Entities.IRemoteControlAutomaticBehaviour m_automaticBehaviour;
		// Enabled in Init and disabled in DisableUpdates. While it is enabled,
		// UpdateBeforeSimulationParallel runs the autopilot computation.
		private Sandbox.Game.Entities.MyParallelUpdateFlag m_parallelFlag;
		private bool m_isWorkAreaBlockActive;
		private MyAiBlockPowerComponent m_powerComponent;
        // Written only by the server and replicated to clients. Init hooks its ValueChanged to
        // OnErrorStateChanged so that clients refresh the detail text and emissive when it
        // changes.
        private readonly Sync<ErrorStates,VRage.Sync.SyncDirection.FromServer> m_errorStates;
		// Replicates the server's AditionalDetailInfo text to clients, which cannot read it from
		// the grid's AI block system themselves.
		private Sync<string,VRage.Sync.SyncDirection.FromServer> m_aditionalDetailInfo;
		// Replicates the server's below-minimum-height state, so clients can show the
		// minimum-height status line.
		private Sync<bool,VRage.Sync.SyncDirection.FromServer> m_autopilotIsBelowMinimalHeight;
		// Not synced. Each non-dedicated instance recomputes it from its own view of the grid's
		// gyros and thrusters.
		private ErrorStates m_localErrorStates;
		// Updated from the AI block system's FollowHomeMaxRangeChanged event. That event is
		// subscribed only on non-dedicated instances.
		private float m_homeMaxRange;
        // True only when the block carries an IMyAiBlockComponent and that component reports
        // itself activated. A missing component counts as not activated.
        private bool m_isActivated
        {
	        get
	        {
		        IMyAiBlockComponent myAiBlockComponent;
		        return base.Components.TryGet<IMyAiBlockComponent>(out myAiBlockComponent) && myAiBlockComponent.IsActivated;
	        }
        }

		// On the server the text comes from the grid's AI block system, and "" is returned when
		// that source is null. Entity is this block, so the cube-block cast succeeds. Clients read
		// the replicated value instead.
		public string AditionalDetailInfo
		{
			get
			{
				if (Sync.IsServer)
				{
					MyCubeBlock myCubeBlock;
					if ((myCubeBlock = Entity as MyCubeBlock) != null)
					{
						if (myCubeBlock.CubeGrid.GridSystems.AiBlockSystem.FlightBlockAditionalDetailInfo == null)
						{
							return "";
						}
						return myCubeBlock.CubeGrid.GridSystems.AiBlockSystem.FlightBlockAditionalDetailInfo.ToString();
					}
				}
				return m_aditionalDetailInfo.Value;
			}
			set
			{
				// The server writes only on a real change, so an unchanged string does not start
				// another replication.
				if (Sync.IsServer && m_aditionalDetailInfo.Value != value)
				{
					m_aditionalDetailInfo.Value = value;
				}
			}
		}
		public MyControllerInfo ControllerInfo
		{
			get;
		} = new MyControllerInfo();
		// SetLocalValue sets the starting values without sending anything over the network.
		public MyFlightMovementBlock()
		{
			m_aditionalDetailInfo.SetLocalValue("");
			m_autopilotIsBelowMinimalHeight.SetLocalValue(false);
			// The server calls UpdateDetailedInfo itself whenever it changes these values. Clients
			// learn of changes only through these ValueChanged handlers.
			if (!Sync.IsServer)
			{
				m_aditionalDetailInfo.ValueChanged += delegate
				{
					this.UpdateDetailedInfo();
				};
				m_autopilotIsBelowMinimalHeight.ValueChanged += delegate
				{
					this.UpdateDetailedInfo();
				};
			}
		}
		private void AditionalDetailInfo_ValueChanged(SyncBase obj)
		{
			UpdateDetailedInfo();
		}
		// Raised from the handlers installed in Init whenever the autopilot component reports a
		// speed-limit change.
		public event Action<Sandbox.ModAPI.IMyFlightMovementBlock> AutopilotSpeedLimitValueChanged;
		// Raised with this block and the waypoint whenever the autopilot component reports that a
		// waypoint was reached.
		public event Action<Sandbox.ModAPI.IMyFlightMovementBlock, IMyAutopilotWaypoint> OnWaypointReached;
		public MyEntity Entity
		{
			get
			{
				return this;
			}
		}
		// Requires a resource sink whose current electricity input is at least RequiredInput. For
		// example, a required 0.02 with an input of 0.02 counts as powered, and an input of 0.019
		// does not.
		public bool IsPowered
		{
			get
			{
				if (base.ResourceSink != null && base.ResourceSink.CurrentInputByType(MyResourceDistributorComponent.ElectricityId) >= base.ResourceSink.RequiredInput)
				{
					return true;
				}
				return false;
			}
		}
		public float HeadLocalXAngle
		{
			get;
			set;
		}
		public float HeadLocalYAngle
		{
			get;
			set;
		}
		public bool EnabledBroadcasting
		{
			get
			{
				return false;
			}
		}
		public MyToolbarType ToolbarType
		{
			get
			{
				return MyToolbarType.Ship;
			}
		}
		public MyToolbar Toolbar
		{
			get;
			set;
		}
		// The sub-context is chosen in a fixed order of precedence: the cube builder, then the
		// voxel hand, then the clipboard, then plain actions. It is then parented under the
		// spaceship context.
		public MyStringId ControlContext
		{
			get
			{
				MyStringId myStringId = MySpaceBindingCreator.CX_SPACESHIP;
				MyStringId keyStringId;
				if (MyCubeBuilder.Static.IsActivated)
				{
					keyStringId = MySpaceBindingCreator.AX_BUILD;
				}
				else if (MySessionComponentVoxelHand.Static.Enabled)
				{
					keyStringId = MySpaceBindingCreator.AX_VOXEL;
				}
				else if (MyClipboardComponent.Static.IsActive)
				{
					keyStringId = MySpaceBindingCreator.AX_CLIPBOARD;
				}
				else
				{
					keyStringId = MySpaceBindingCreator.AX_ACTIONS;
				}
				return MyControllerHelper.GetParentedContext(myStringId, keyStringId);
			}
		}
		public MyEntity TopGrid
		{
			get
			{
				return base.Parent;
			}
		}
		public MyFlightMovementBlockDefinition BlockDefinition
		{
			get
			{
				return (MyFlightMovementBlockDefinition)base.BlockDefinition;
			}
		}
		public MyEntity RelativeDampeningEntity
		{
			get
			{
				return base.CubeGrid.GridSystems.ControlSystem.RelativeDampeningEntity;
			}
			set
			{
				base.CubeGrid.GridSystems.ControlSystem.RelativeDampeningEntity = value;
			}
		}
		public void CleanControls()
		{
		}
		// True when all landing gears are locked or only some are. It is false only when none are
		// locked.
		public bool EnabledLeadingGears
		{
			get
			{
				MyMultipleEnabledEnum locked = base.CubeGrid.GridSystems.LandingSystem.Locked;
				return locked == MyMultipleEnabledEnum.AllEnabled || locked == MyMultipleEnabledEnum.Mixed;
			}
		}
		// The getter reports IsUsingCollisionAvoidanceForLogic, while the setter and the terminal
		// switch write IsUsingCollisionAvoidance. This code does not tie a read to the value just
		// written.
		public bool CollisionAvoidance
		{
			get
			{
				return m_autopilotComponent != null && m_autopilotComponent.IsUsingCollisionAvoidanceForLogic;
			}
			set
			{
				if (m_autopilotComponent != null)
				{
					m_autopilotComponent.IsUsingCollisionAvoidance = value;
				}
			}
		}
		// This and the autopilot pass-through properties below return a neutral default (0, false,
		// null or All) when there is no autopilot component. Their setters are then silently
		// dropped.
		public float SpeedLimit
		{
			get
			{
				if (m_autopilotComponent != null)
				{
					return m_autopilotComponent.SpeedLimit;
				}
				return 0f;
			}
			set
			{
				if (m_autopilotComponent != null)
				{
					m_autopilotComponent.SpeedLimit = value;
				}
			}
		}
		public float MinimalAltitude
		{
			get
			{
				if (m_autopilotComponent != null)
				{
					return m_autopilotComponent.MinHeightAboveTerrain;
				}
				return 0f;
			}
			set
			{
				if (m_autopilotComponent != null)
				{
					m_autopilotComponent.MinHeightAboveTerrain = value;
				}
			}
		}
		public bool PrecisionMode
		{
			get
			{
				return m_autopilotComponent != null && m_autopilotComponent.IsDockingModeEnabled;
			}
			set
			{
				if (m_autopilotComponent != null)
				{
					m_autopilotComponent.IsDockingModeEnabled = value;
				}
			}
		}
		public bool AlignToPGravity
		{
			get
			{
				return m_autopilotComponent != null && m_autopilotComponent.IsAlignedToGravity;
			}
			set
			{
				if (m_autopilotComponent != null)
				{
					m_autopilotComponent.IsAlignedToGravity = value;
				}
			}
		}
		// Explicit ingame-API view of the current waypoint. It returns null when there is no
		// autopilot component.
		IMyAutopilotWaypoint Sandbox.ModAPI.Ingame.IMyFlightMovementBlock.CurrentWaypoint
		{
			get
			{
				if (m_autopilotComponent != null)
				{
					return m_autopilotComponent.CurrentWaypoint;
				}
				return null;
			}
		}
		// Checks for a null component. IsAutopilotEnabled further down reads the same state
		// without that check.
		public bool IsAutoPilotEnabled
		{
			get
			{
				return m_autopilotComponent != null && m_autopilotComponent.AutoPilotEnabled;
			}
		}
		public Vector3D? LookAtPosition
		{
			get
			{
				if (m_autopilotComponent != null)
				{
					return m_autopilotComponent.LookAtPosition;
				}
				return null;
			}
			set
			{
				if (m_autopilotComponent != null)
				{
					m_autopilotComponent.LookAtPosition = value;
				}
			}
		}
		public Base6Directions.DirectionFlags FacingDirection
		{
			get
			{
				if (m_autopilotComponent != null)
				{
					return m_autopilotComponent.FacingDirection;
				}
				return Base6Directions.DirectionFlags.All;
			}
			set
			{
				if (m_autopilotComponent != null)
				{
					m_autopilotComponent.FacingDirection = value;
				}
			}
		}
		VRage.Game.ModAPI.IMyControllerInfo VRage.Game.ModAPI.Interfaces.IMyControllableEntity.ControllerInfo
		{
			get
			{
				return ControllerInfo;
			}
		}
		VRage.ModAPI.IMyEntity VRage.Game.ModAPI.Interfaces.IMyControllableEntity.Entity
		{
			get
			{
				return Entity;
			}
		}
		public bool ForceFirstPersonCamera
		{
			get;
			set;
		}
		public Vector3 LastMotionIndicator
		{
			get;
			set;
		}
		public Vector3 LastRotationIndicator
		{
			get;
			set;
		}
		public bool EnabledThrusts
		{
			get
			{
				return false;
			}
		}
		public bool EnabledDamping
		{
			get
			{
				return true;
			}
		}
		public bool EnabledLights
		{
			get
			{
				return false;
			}
		}
		public bool EnabledReactors
		{
			get
			{
				return base.CubeGrid.IsPowerSwitchOn;
			}
		}
		public bool EnabledHelmet
		{
			get
			{
				return false;
			}
		}
		public bool PrimaryLookaround
		{
			get
			{
				return false;
			}
		}
		public MyCharacter Pilot
		{
			get
			{
				return null;
			}
		}
		// HasPriorityOver compares this value first, before it looks at any grid properties.
		public ControllerPriority Priority
		{
			get
			{
				return ControllerPriority.AutoPilot;
			}
		}
		// The getter assumes the autopilot component exists. The setter has an effect only when an
		// AI block component is present, and it passes that component's activation state on.
		public FlightMode FlightMode
		{
			get
			{
				return m_autopilotComponent.FlightMode;
			}
			set
			{
				IMyAiBlockComponent myAiBlockComponent;
				if (Entity.Components.TryGet<IMyAiBlockComponent>(out myAiBlockComponent))
				{
					m_autopilotComponent.ChangeFlightMode(value, myAiBlockComponent.IsActivated);
				}
			}
		}
		public MyGridWheelSystem GridWheels
		{
			get
			{
				return base.CubeGrid?.GridSystems.WheelSystem;
			}
		}
		public Sandbox.Game.Entities.IMyControllableEntity ControllableEntity
		{
			get
			{
				return this;
			}
		}
		public bool ControlThrusters
		{
			get
			{
				return true;
			}
		}
		public MyGroups<MyCubeGrid, MyGridPhysicalGroupData> ControlGroup
		{
			get
			{
				return MyCubeGridGroups.Static.Physical;
			}
		}
		public Sandbox.Game.Entities.IMyControllableEntity PreviousControlledEntity
		{
			get
			{
				return null;
			}
		}
		MyTerminalBlock IMyAutopilotable.TerminalBlock
		{
			get
			{
				return this;
			}
		}
		IMyShipControl IMyAutopilotable.ShipControl
		{
			get
			{
				return this;
			}
		}
		IRemoteControlAutomaticBehaviour IMyAutopilotable.AutomaticBehaviour
		{
			get
			{
				return null;
			}
		}
		// Taken from m_parallelFlag, so parallel updates stop after DisableUpdates.
		public MyParallelUpdateFlags UpdateFlags
		{
			get
			{
				return m_parallelFlag.GetFlags(this);
			}
		}
		public Vector3D? GetCurrentLookVector
		{
			get
			{
				return m_autopilotComponent.GetCurrentLookVector();
			}
		}
		public MyAutopilotWaypoint CurrentWaypoint
		{
			get
			{
				return m_autopilotComponent.CurrentWaypoint;
			}
			set
			{
				m_autopilotComponent.CurrentWaypoint = value;
			}
		}
		// The setter goes through SetAutoPilotEnabled rather than writing the flag directly.
		public bool IsAutopilotEnabled
		{
			get
			{
				return m_autopilotComponent.AutoPilotEnabled;
			}
			set
			{
				m_autopilotComponent.SetAutoPilotEnabled(value);
			}
		}
		public bool IsAutopilotControlled
		{
			get
			{
				return IsAutopilotEnabled;
			}
		}
		MyToolbar IMyAutopilotable.ActionToolbar
		{
			get
			{
				return Toolbar;
			}
		}
		// base.Init must run first, because it creates ResourceSink, the components and SlimBlock
		// that the steps below depend on.
		public override void Init(MyObjectBuilder_CubeBlock objectBuilder, MyCubeGrid cubeGrid)
		{
			base.Init(objectBuilder, cubeGrid);
			// A single-slot button-panel toolbar with no slot numbers. It serves as the
			// autopilot's action toolbar.
			Toolbar = new MyToolbar(MyToolbarType.ButtonPanel, 1, 1);
			Toolbar.DrawNumbers = false;
			Toolbar.Init(null, this);
			if (base.ResourceSink != null)
			{
				base.ResourceSink.IsPoweredChanged += Receiver_IsPoweredChanged;
			}
			m_autopilotComponent = base.Components.Get<MyAutopilotComponent>();
			// The component's events are re-raised as this block's own events with this block as
			// the sender, so API subscribers receive the block rather than the component.
			m_autopilotComponent.OnWaypointReached += delegate(MyAutopilotWaypoint wp)
			{
				this.OnWaypointReached.InvokeIfNotNull(this, wp);
			};
			m_autopilotComponent.OnSpeedLimitChanged += delegate
			{
				this.AutopilotSpeedLimitValueChanged.InvokeIfNotNull(this);
			};
			// Changes to minimum height or to the current waypoint or its index all refresh the
			// status text.
			m_autopilotComponent.OnMinHeightAboveTerrainChanged += UpdateDetailedInfo;
			m_autopilotComponent.OnCurrentWaypointChanged += UpdateDetailedInfo;
			m_autopilotComponent.OnCurrentWaypointIndexChanged += UpdateDetailedInfo;
			// Together these flags drive UpdateBeforeSimulation every frame,
			// UpdateAfterSimulation10 every tenth frame, and UpdateOnceBeforeFrame once.
			base.NeedsUpdate = (MyEntityUpdateEnum.EACH_10TH_FRAME | MyEntityUpdateEnum.EACH_FRAME | MyEntityUpdateEnum.BEFORE_NEXT_FRAME);
			m_parallelFlag.Enable(this);
			// If damage makes the block non-functional, the autopilot is switched off in
			// ComponentStack_IsFunctionalChanged.
			SlimBlock.ComponentStack.IsFunctionalChanged += ComponentStack_IsFunctionalChanged;
			// Must be fetched before SubscribeGridEvents. That method seeds the error flags, which
			// calls OnErrorStateChanged and so needs m_powerComponent.
			m_powerComponent = base.Components.Get<MyAiBlockPowerComponent>();
			// Also relies on m_autopilotComponent being set already, because it calls
			// UpdateDetailedInfo and may call OnActiveComponentChanged.
			SubscribeGridEvents(base.CubeGrid);
			m_errorStates.ValueChanged += this.OnErrorStatesValueChanged;
		}
		private void OnErrorStatesValueChanged(VRage.Sync.SyncBase obj)
		{
			OnErrorStateChanged();
		}
		// Subscribed only on the server. Turning the block on re-enables the autopilot only when
		// the AI component is activated. Turning it off always disables the autopilot.
		private void OnEnabledChanged(MyTerminalBlock obj)
		{
			if (Enabled)
			{
				IMyAiBlockComponent myAiBlockComponent;
				if (base.Components.TryGet<IMyAiBlockComponent>(out myAiBlockComponent) && myAiBlockComponent.IsActivated)
				{
					m_autopilotComponent.SetAutoPilotEnabled(true);
				}
			}
			else
			{
				m_autopilotComponent.SetAutoPilotEnabled(false);
			}
			UpdateDetailedInfo();
		}
		// Each IMyAiBlockComponent added to the block gets a HUD error getter. The getter checks
		// the combined synced and local flags.
		protected override void Components_ComponentAdded(Type t, VRage.Game.Components.Interfaces.IMyEntityComponentBase c)
		{
			base.Components_ComponentAdded(t, c);
			IMyAiBlockComponent myAiBlockComponent;
			if ((myAiBlockComponent = (c as IMyAiBlockComponent)) != null)
			{
				myAiBlockComponent.HudErrorStringGetter = delegate()
				{
					string text = "";
					ErrorStates errorStates = this.m_errorStates.Value | this.m_localErrorStates;
					// Each condition that holds replaces the text rather than appending to it. The
					// result is therefore either empty or a single line of the generic error text,
					// however many conditions hold.
					if ((errorStates & ErrorStates.NoGyro) == ErrorStates.NoGyro)
					{
						text = string.Concat(new string[]
						{
							Environment.NewLine,
							MyTexts.Get(MySpaceTexts.AIBlocks_HudMessage_Error).RemoveColorInfoFromString()
						});
					}
					if ((errorStates & ErrorStates.NoThrustInAllDirections) == ErrorStates.NoThrustInAllDirections)
					{
						text = string.Concat(new string[]
						{
							Environment.NewLine,
							MyTexts.Get(MySpaceTexts.AIBlocks_HudMessage_Error).RemoveColorInfoFromString()
						});
					}
					if ((errorStates & ErrorStates.CollisionAvoidanceError) == ErrorStates.CollisionAvoidanceError)
					{
						text = string.Concat(new string[]
						{
							Environment.NewLine,
							MyTexts.Get(MySpaceTexts.AIBlocks_HudMessage_Error).RemoveColorInfoFromString()
						});
					}
					IMyAiBlockComponent myAiBlockComponent3;
					// The last condition fires when the block is working and activated but the
					// grid has no active AgileScatter or Basic AI component.
					if (this.IsWorking && this.Components.TryGet<IMyAiBlockComponent>(out myAiBlockComponent3) && myAiBlockComponent3.IsActivated && this.CubeGrid.GridSystems.AiBlockSystem.GetActiveAiComponent(MyAiBlockType.AgileScatter) == null && this.CubeGrid.GridSystems.AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Basic) == null)
					{
						text = string.Concat(new string[]
						{
							Environment.NewLine,
							MyTexts.Get(MySpaceTexts.AIBlocks_HudMessage_Error).RemoveColorInfoFromString()
						});
					}
					return text;
				};
			}
		}
		// The server pushes the below-minimum-height state and the detail text into the synced
		// fields, and only when they differ, so clients get an update only on a real change. The
		// text itself is rebuilt later by the StringBuilder overload after SetDetailedInfoDirty.
		private void UpdateDetailedInfo()
		{
			if (Sync.IsServer)
			{
				if (m_autopilotIsBelowMinimalHeight.Value != m_autopilotComponent.IsWaypointBelowMinHeight)
				{
					m_autopilotIsBelowMinimalHeight.Value = m_autopilotComponent.IsWaypointBelowMinHeight;
				}
				if (m_aditionalDetailInfo.Value != AditionalDetailInfo)
				{
					m_aditionalDetailInfo.Value = AditionalDetailInfo;
				}
			}
			SetDetailedInfoDirty();
		}
		private void AiBlockSystemForceRotateRequested(QuaternionD? rotation)
		{
			m_autopilotComponent.ForceRotateRequested(rotation);
		}
		private void AiBlockSystemForceRotateToLookAtRequested(bool shouldRotate)
		{
			m_autopilotComponent.ForceRotateToLookAtRequested(shouldRotate);
		}
		// The grid's AI system gets the current waypoint only while this block is activated.
		// Otherwise it gets null.
		private MyAutopilotWaypoint AiBlockSystem_GetCurrentWaypoint()
		{
			if (m_isActivated)
			{
				return CurrentWaypoint;
			}
			return null;
		}
		private void AiBlockSystem_OnEvasiveManeuversChanged(int interval, int duration)
		{
			if (m_autopilotComponent != null)
			{
				m_autopilotComponent.OnEvasiveManeuversChanged(interval, duration);
			}
		}
		// Returns -1 when there is no autopilot component. AiBlockSystem_HasActiveWaypoint also
		// treats -1 as having no waypoint.
		private int AiBlockSystem_GetCurrentWaypointIndex()
		{
			if (m_autopilotComponent != null)
			{
				return m_autopilotComponent.CurrentWaypointIndex;
			}
			return -1;
		}
		private string AiBlockSystem_GetCurrentWaypointName()
		{
			if (m_autopilotComponent != null)
			{
				return m_autopilotComponent.CurrentWaypointName;
			}
			return null;
		}
		private QuaternionD? AiBlockSystem_GetForceRotateTo()
		{
			return m_autopilotComponent?.ForcedRotation;
		}
		// Registered in the AI system's list of reference-position providers. It yields a position
		// only while the autopilot is enabled.
		private Vector3D? AiBlockSystem_GetReferencePosition()
		{
			if (m_autopilotComponent != null && m_autopilotComponent.AutoPilotEnabled)
			{
				return new Vector3D?(m_autopilotComponent.ReferencePosition);
			}
			return null;
		}
		// True only when the component exists, the autopilot is enabled, and the current index is
		// not -1.
		private bool AiBlockSystem_HasActiveWaypoint()
		{
			return m_autopilotComponent != null && m_autopilotComponent.AutoPilotEnabled && m_autopilotComponent.CurrentWaypointIndex != -1;
		}
		private void AiBlockSystemFollowHomeMaxRangeChanged(float maxRange)
		{
			m_homeMaxRange = maxRange;
		}
		// When the grid's thrust component is removed, its configuration event is unhooked and the
		// thrust flag is recomputed against what the grid now holds.
		private void OnComponentRemoved(Type type, VRage.Game.Components.Interfaces.IMyEntityComponentBase componentBase)
		{
			if (type == typeof(MyEntityThrustComponent))
			{
				(componentBase as MyEntityThrustComponent).OnThrustConfigurationChanged -= this.OnThrustComponentThrustConfigurationChanged;
				OnThrustComponentThrustConfigurationChanged();
			}
		}
		// A replacement thrust component gets the same handler and causes an immediate recompute,
		// so the flag follows the new component.
		private void OnComponentAdded(Type type, VRage.Game.Components.Interfaces.IMyEntityComponentBase componentBase)
		{
			if (type == typeof(MyEntityThrustComponent))
			{
				(componentBase as MyEntityThrustComponent).OnThrustConfigurationChanged += this.OnThrustComponentThrustConfigurationChanged;
				OnThrustComponentThrustConfigurationChanged();
			}
		}
		// Clears the flag only when the grid has a thrust component with thrusters in all
		// directions for all fuel types. A grid with no thrust component gets the flag set.
		private void OnThrustComponentThrustConfigurationChanged()
		{
			MyEntityThrustComponent myEntityThrustComponent;
			if (this.CubeGrid.Components.TryGet<MyEntityThrustComponent>(out myEntityThrustComponent) && myEntityThrustComponent.HasThrustersInAllDirectionsAllFuelTypes())
			{
				this.m_localErrorStates &= ~ErrorStates.NoThrustInAllDirections;
			}
			else
			{
				this.m_localErrorStates |= ErrorStates.NoThrustInAllDirections;
			}
			OnErrorStateChanged();
		}
		// For example, a count of 2 clears NoGyro, and a count of 0 sets it.
		private void OnGyroSystemGyroCountChanged(int gyroCount)
		{
			if (gyroCount > 0)
			{
				this.m_localErrorStates &= ~ErrorStates.NoGyro;
			}
			else
			{
				this.m_localErrorStates |= ErrorStates.NoGyro;
			}
			OnErrorStateChanged();
		}
		// Writes the synced set only when the flag actually changes. For example, asking for true
		// while the flag is already set does nothing, and no refresh happens.
		public void SetCollisionAvoidanceErrorState(bool state)
		{
			if ((this.m_errorStates.Value.HasFlag(ErrorStates.CollisionAvoidanceError)) != state)
			{
				if (state)
				{
					this.m_errorStates.Value |= ErrorStates.CollisionAvoidanceError;
				}
				else
				{
					this.m_errorStates.Value &= ~ErrorStates.CollisionAvoidanceError;
				}
				OnErrorStateChanged();
			}
		}
		// Any set flag in the combined set replaces the emissive with the warning state. When no
		// flag is set, the replacement is cleared with NullOrEmpty.
		private void OnErrorStateChanged()
		{
			UpdateDetailedInfo();
			ErrorStates errorStates = m_errorStates.Value | m_localErrorStates;
			m_powerComponent.SetReplacedEmmisiveState(errorStates != ErrorStates.None ? MyCubeBlock.m_emissiveNames.Warning : VRage.Utils.MyStringHash.NullOrEmpty);
		}
		// Only the server reacts, and only to this block's own autopilot component. Activation
		// copies the component's max pitch into the grid-wide value and enables the autopilot.
		// Deactivation zeroes that value and disables the autopilot.
		private void OnActiveComponentChanged(IMyAiBlockComponent activeComponent)
		{
			if (Sync.IsServer && activeComponent.Entity.EntityId == EntityId && activeComponent.AiBlockType == MyAiBlockType.Autopilot)
			{
				if (m_isActivated)
				{
					base.CubeGrid.GridSystems.AiBlockSystem.MovementBlockMaxPitch = m_autopilotComponent.MaxPitchAngle;
					m_autopilotComponent.SetAutoPilotEnabled(true);
				}
				else
				{
					base.CubeGrid.GridSystems.AiBlockSystem.MovementBlockMaxPitch = 0f;
					m_autopilotComponent.SetAutoPilotEnabled(false);
				}
				// Waypoints are cleared only when the component passed in is no longer activated.
				if (!activeComponent.IsActivated)
				{
					m_autopilotComponent.ClearWaypoints(true);
				}
			}
			// Runs on every call, including calls that come from other blocks' components.
			UpdateDetailedInfo();
		}
		private void AiBlockSystemMovementFlightModeChanged(FlightMode flightMode)
		{
			FlightMode = flightMode;
		}
		private void AiBlockSystemMovementWaypointsChanged(List<MyAutopilotWaypoint> waypoints, bool continueOnCurrentCourse, bool continueOnReversedCourse)
		{
			SetWaypoints(waypoints, continueOnCurrentCourse, continueOnReversedCourse);
		}
		// Sets the new list while continuing on the current course, then restores the given
		// waypoint only if it is found at an index above 0. For example, index 3 makes it current,
		// while index 0 or -1 (not in the list) leaves the waypoint that SetWaypoints chose.
		private void AiBlockSystemMovementWaypointsChanged(List<MyAutopilotWaypoint> waypoints, MyAutopilotWaypoint currentWaypoint)
		{
			SetWaypoints(waypoints, true, false);
			if (m_autopilotComponent.Waypoints != null && m_autopilotComponent.Waypoints.IndexOf(currentWaypoint) > 0)
			{
				CurrentWaypoint = currentWaypoint;
			}
		}
		private void AiBlockSystemMovementWaypointReceived(MyAutopilotWaypoint waypoint)
		{
			SetWaypoint(waypoint);
		}
		private void AiBlockSystemMovementWaypointMatrixChanged(MatrixD matrix)
		{
			UpdateWaypointMatrix(matrix);
		}
		private void AiBlockSystemCustomMovementFunctionChanged(CustomMovementFunction function)
		{
			SetCustomMovementFunction(function);
		}
		private void AiBlockSystemCustomAdjustWaypointAboveMinHeightFunction(CustomAdjustWaypointAboveMinHeightFunction function)
		{
			SetCustomAdjustWaypointAboveMinHeightFunction(function);
		}
		private void AiBlockSystemLookAtFacingDirectionChanged(Base6Directions.DirectionFlags direction)
		{
			m_autopilotComponent.FacingDirection = direction;
		}
		private void AiBlockSystemLookAtPositionChanged(Vector3D? position)
		{
			m_autopilotComponent.LookAtPosition = position;
		}
		// While a work-area tool reports that it is busy, the autopilot's movement is paused.
		private void AiBlockSystemWorkAreaToolBusyChanged(bool isBusy)
		{
			m_autopilotComponent.IsMovementPaused = isBusy;
		}
		private void AiBlockSystemWorkAreaBlockActiveChanged(bool isActive)
		{
			m_isWorkAreaBlockActive = isActive;
		}
		private void AiBlockSystemWorkAreaReturningToStartChanged(bool isReturning, Vector3D startForward)
		{
			m_autopilotComponent.IsWorkAreaReturningToStart = isReturning;
			m_autopilotComponent.WorkAreaStartForward = startForward;
		}
		private void AiBlockSystemSetPreciseRotationRequested(bool forceLookAt)
		{
			m_autopilotComponent.PreciseRotation = forceLookAt;
		}
		// The base builder must already be a MyObjectBuilder_FlightMovementBlock. Any other type
		// makes the cast throw.
		public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
		{
			return (MyObjectBuilder_FlightMovementBlock)base.GetObjectBuilderCubeBlock(copy);
		}
		// The thrust flag is recomputed here because the grid's thrust component may only exist
		// once the grid is in the scene.
		public override void OnAddedToScene(object source)
		{
			base.OnAddedToScene(source);
			m_autopilotComponent.AddedToScene();
			base.ResourceSink.Update();
			MyPlayerCollection.UpdateControl(base.CubeGrid);
			OnThrustComponentThrustConfigurationChanged();
		}
		// Unsubscribes from the grid before base.Closing, while CubeGrid and its systems can still
		// be reached.
		protected override void Closing()
		{
			UnsubscribeGridEvents(base.CubeGrid);
			base.Closing();
		}
		// Hooks fall into three groups. Non-dedicated instances track the error flags, the server
		// receives AI-system commands, and every instance supplies query callbacks. Each group is
		// undone in UnsubscribeGridEvents.
		private void SubscribeGridEvents(MyCubeGrid grid)
		{
			if (!Sync.IsDedicated)
			{
				grid.GridSystems.GyroSystem.GyroCountChanged += OnGyroSystemGyroCountChanged;
				grid.Components.ComponentAdded += this.OnComponentAdded;
				grid.Components.ComponentRemoved += this.OnComponentRemoved;
				// Seeds the local flags from the grid's current state, because the change events
				// fire only on later changes.
				this.OnGyroSystemGyroCountChanged(grid.GridSystems.GyroSystem.GyroCount);
				OnThrustComponentThrustConfigurationChanged();
				MyEntityThrustComponent myEntityThrustComponent;
				if (grid.Components.TryGet<MyEntityThrustComponent>(out myEntityThrustComponent))
				{
					myEntityThrustComponent.OnThrustConfigurationChanged += this.OnThrustComponentThrustConfigurationChanged;
				}
				grid.GridSystems.AiBlockSystem.FollowHomeMaxRangeChanged += AiBlockSystemFollowHomeMaxRangeChanged;
			}
			UpdateDetailedInfo();
			if (Sync.IsServer)
			{
				base.EnabledChanged += this.OnEnabledChanged;
				MyAiBlockSystem aiBlockSystem = grid.GridSystems.AiBlockSystem;
				aiBlockSystem.MovementWaypointReceived += AiBlockSystemMovementWaypointReceived;
				aiBlockSystem.MovementWaypointMatrixChanged += AiBlockSystemMovementWaypointMatrixChanged;
				aiBlockSystem.CustomMovementFunctionChanged += AiBlockSystemCustomMovementFunctionChanged;
				aiBlockSystem.CustomAdjustWaypointAboveMinHeightFunctionChanged += AiBlockSystemCustomAdjustWaypointAboveMinHeightFunction;
				aiBlockSystem.CustomLookAtInterceptorFunctionChanged += AiBlockSystemCustomLookAtInterceptorFunction;
				aiBlockSystem.MovementWaypointsChanged += AiBlockSystemMovementWaypointsChanged;
				aiBlockSystem.MovementWaypointsChangedAndContinue += AiBlockSystemMovementWaypointsChanged;
				aiBlockSystem.MovementFlightModeChanged += AiBlockSystemMovementFlightModeChanged;
				aiBlockSystem.LookAtPositionChanged += AiBlockSystemLookAtPositionChanged;
				aiBlockSystem.LookAtFacingDirectionChanged += AiBlockSystemLookAtFacingDirectionChanged;
				aiBlockSystem.IsActiveComponentChangedServer += OnActiveComponentChanged;
				aiBlockSystem.ForceRotateRequested += AiBlockSystemForceRotateRequested;
				aiBlockSystem.ForceRotateToLookAtRequested += AiBlockSystemForceRotateToLookAtRequested;
				aiBlockSystem.WorkAreaToolBusyChanged += AiBlockSystemWorkAreaToolBusyChanged;
				aiBlockSystem.WorkAreaBlockActiveChanged += AiBlockSystemWorkAreaBlockActiveChanged;
				aiBlockSystem.WorkAreaReturningToStartChanged += AiBlockSystemWorkAreaReturningToStartChanged;
				aiBlockSystem.SetPreciseRotationRequested += AiBlockSystemSetPreciseRotationRequested;
				aiBlockSystem.OnEvasiveManeuversChanged += AiBlockSystem_OnEvasiveManeuversChanged;
				// Catches up on an autopilot component that became active before this subscription
				// existed.
				IMyAiBlockComponent activeAiComponent = aiBlockSystem.GetActiveAiComponent(MyAiBlockType.Autopilot);
				if (activeAiComponent != null)
				{
					OnActiveComponentChanged(activeAiComponent);
				}
			}

			// The query callbacks are registered on every instance, so clients can answer waypoint
			// and rotation queries too.
			grid.GridSystems.AiBlockSystem.GetCurrentWaypointIndex += AiBlockSystem_GetCurrentWaypointIndex;
			grid.GridSystems.AiBlockSystem.GetCurrentWaypointName += AiBlockSystem_GetCurrentWaypointName;
			grid.GridSystems.AiBlockSystem.GetCurrentWaypoint += AiBlockSystem_GetCurrentWaypoint;
			grid.GridSystems.AiBlockSystem.GetForceRotateTo += AiBlockSystem_GetForceRotateTo;
			// These are list additions rather than events. Calling this twice without
			// unsubscribing in between registers the provider twice.
			grid.GridSystems.AiBlockSystem.GetReferencePositionFuncs.Add(AiBlockSystem_GetReferencePosition);
			grid.GridSystems.AiBlockSystem.HasActiveWaypointFuncs.Add(AiBlockSystem_HasActiveWaypoint);
		}
		private void AiBlockSystemCustomLookAtInterceptorFunction(CustomLookAtInterceptor func)
		{
			m_autopilotComponent.CustomLookAtPositionInterceptor = func;
		}
		private void AiBlockSystem_AutopilotEnabledChanged(bool obj)
		{
			if (m_autopilotComponent != null)
			{
				m_autopilotComponent.AutoPilotEnabled.Value = obj;
			}
		}
		// Removes what SubscribeGridEvents added, in the same three groups. Each of the two
		// waypoint-change overloads is removed through its own event's delegate type.
		private void UnsubscribeGridEvents(MyCubeGrid grid)
		{
			if (Sync.IsServer)
			{
				MyAiBlockSystem aiBlockSystem = grid.GridSystems.AiBlockSystem;
				aiBlockSystem.MovementWaypointReceived -= AiBlockSystemMovementWaypointReceived;
				aiBlockSystem.MovementWaypointMatrixChanged -= AiBlockSystemMovementWaypointMatrixChanged;
				aiBlockSystem.MovementWaypointsChanged -= AiBlockSystemMovementWaypointsChanged;
				aiBlockSystem.MovementFlightModeChanged -= AiBlockSystemMovementFlightModeChanged;
				aiBlockSystem.CustomMovementFunctionChanged -= AiBlockSystemCustomMovementFunctionChanged;
				aiBlockSystem.CustomAdjustWaypointAboveMinHeightFunctionChanged -= AiBlockSystemCustomAdjustWaypointAboveMinHeightFunction;
				aiBlockSystem.CustomLookAtInterceptorFunctionChanged -= AiBlockSystemCustomLookAtInterceptorFunction;
				aiBlockSystem.MovementWaypointsChangedAndContinue -= AiBlockSystemMovementWaypointsChanged;
				aiBlockSystem.LookAtPositionChanged -= AiBlockSystemLookAtPositionChanged;
				aiBlockSystem.LookAtFacingDirectionChanged -= AiBlockSystemLookAtFacingDirectionChanged;
				aiBlockSystem.IsActiveComponentChangedServer -= OnActiveComponentChanged;
				aiBlockSystem.ForceRotateRequested -= AiBlockSystemForceRotateRequested;
				aiBlockSystem.ForceRotateToLookAtRequested -= AiBlockSystemForceRotateToLookAtRequested;
				aiBlockSystem.WorkAreaToolBusyChanged -= AiBlockSystemWorkAreaToolBusyChanged;
				aiBlockSystem.WorkAreaBlockActiveChanged -= AiBlockSystemWorkAreaBlockActiveChanged;
				aiBlockSystem.WorkAreaReturningToStartChanged -= AiBlockSystemWorkAreaReturningToStartChanged;
				aiBlockSystem.SetPreciseRotationRequested -= AiBlockSystemSetPreciseRotationRequested;
				aiBlockSystem.OnEvasiveManeuversChanged -= AiBlockSystem_OnEvasiveManeuversChanged;
			}
			if (!Sync.IsDedicated)
			{
				grid.GridSystems.GyroSystem.GyroCountChanged -= OnGyroSystemGyroCountChanged;
				grid.Components.ComponentAdded -= this.OnComponentAdded;
				grid.Components.ComponentRemoved -= this.OnComponentRemoved;
				MyEntityThrustComponent myEntityThrustComponent;
				if (grid.Components.TryGet<MyEntityThrustComponent>(out myEntityThrustComponent))
				{
					myEntityThrustComponent.OnThrustConfigurationChanged -= this.OnThrustComponentThrustConfigurationChanged;
				}
				grid.GridSystems.AiBlockSystem.FollowHomeMaxRangeChanged -= this.AiBlockSystemFollowHomeMaxRangeChanged;
			}
			grid.GridSystems.AiBlockSystem.GetCurrentWaypointIndex -= AiBlockSystem_GetCurrentWaypointIndex;
			grid.GridSystems.AiBlockSystem.GetCurrentWaypointName -= AiBlockSystem_GetCurrentWaypointName;
			grid.GridSystems.AiBlockSystem.GetCurrentWaypoint -= AiBlockSystem_GetCurrentWaypoint;
			grid.GridSystems.AiBlockSystem.GetForceRotateTo -= AiBlockSystem_GetForceRotateTo;
			grid.GridSystems.AiBlockSystem.GetReferencePositionFuncs.Remove(AiBlockSystem_GetReferencePosition);
			grid.GridSystems.AiBlockSystem.HasActiveWaypointFuncs.Remove(AiBlockSystem_HasActiveWaypoint);
		}
		// When the block moves to another grid, for example after a split or merge, the old grid's
		// hooks are dropped and the new grid's hooks are added.
		public override void OnCubeGridChanged(MyCubeGrid oldGrid)
		{
			base.OnCubeGridChanged(oldGrid);
			UnsubscribeGridEvents(oldGrid);
			SubscribeGridEvents(base.CubeGrid);
			IMyAiBlockComponent myAiBlockComponent;
			// On the server, an enabled and activated block re-registers its AI component with the
			// new grid's AI system, because that system has not seen it yet.
			if (Enabled && Sync.IsServer && this.Components.TryGet<IMyAiBlockComponent>(out myAiBlockComponent) && myAiBlockComponent.IsActivated)
			{
				base.CubeGrid.GridSystems.AiBlockSystem.ActivateComponent(myAiBlockComponent);
			}
		}
		// Controls are created once per block type, and the AreControlsCreated check stops repeat
		// registration. The flag makes base skip component controls, which the next calls then add
		// explicitly.
		protected override void CreateTerminalControls()
		{
			if (MyTerminalControlFactory.AreControlsCreated<MyFlightMovementBlock>())
			{
				return;
			}
			this.m_createControlsForComponents = false;
			base.CreateTerminalControls();
			base.CreateTerminalsComponentControls<MyFlightMovementBlock>(null);
			MyTerminalControlOnOffSwitch<MyFlightMovementBlock> myTerminalControlOnOffSwitch = new MyTerminalControlOnOffSwitch<MyFlightMovementBlock>("CollisionAvoidance", MySpaceTexts.BlockPropertyTitle_CollisionAvoidance, MySpaceTexts.BlockPropertyTooltip_CollisionAvoidance, null, null);
			myTerminalControlOnOffSwitch.Getter = ((MyFlightMovementBlock x) => x.m_autopilotComponent.IsUsingCollisionAvoidance);
			myTerminalControlOnOffSwitch.Setter = delegate(MyFlightMovementBlock x, bool v)
			{
				x.m_autopilotComponent.IsUsingCollisionAvoidance = v;
			};
			myTerminalControlOnOffSwitch.Enabled = ((MyFlightMovementBlock r) => true);
			myTerminalControlOnOffSwitch.EnableToggleAction<MyFlightMovementBlock>();
			myTerminalControlOnOffSwitch.EnableOnOffActions<MyFlightMovementBlock>(null);
			MyTerminalControlFactory.AddControl<MyFlightMovementBlock>(myTerminalControlOnOffSwitch);
			MyTerminalControlOnOffSwitch<MyFlightMovementBlock> myTerminalControlOnOffSwitch3 = new MyTerminalControlOnOffSwitch<MyFlightMovementBlock>("DockingMode", MySpaceTexts.BlockPropertyTitle_EnableDockingMode, MySpaceTexts.BlockPropertyTooltip_PresisionMode, null, null);
			myTerminalControlOnOffSwitch3.Getter = ((MyFlightMovementBlock x) => x.m_autopilotComponent.IsDockingModeEnabled);
			myTerminalControlOnOffSwitch3.Setter = delegate(MyFlightMovementBlock x, bool v)
			{
				x.m_autopilotComponent.IsDockingModeEnabled = v;
			};
			myTerminalControlOnOffSwitch3.Enabled = ((MyFlightMovementBlock r) => true);
			myTerminalControlOnOffSwitch3.EnableToggleAction<MyFlightMovementBlock>();
			myTerminalControlOnOffSwitch3.EnableOnOffActions<MyFlightMovementBlock>(null);
			MyTerminalControlFactory.AddControl<MyFlightMovementBlock>(myTerminalControlOnOffSwitch3);
			MyTerminalControlSlider<MyFlightMovementBlock> myTerminalControlSlider = new MyTerminalControlSlider<MyFlightMovementBlock>("SpeedLimit", MySpaceTexts.BlockPropertyTitle_RemoteBlockSpeedLimit, MySpaceTexts.BlockPropertyTooltip_RemoteBlockSpeedLimit, false, false);
			// The range and default both come from the ship's maximum linear velocity, so a new
			// block starts at full speed.
			myTerminalControlSlider.SetLimits(0f, MyGridPhysics.ShipMaxLinearVelocity());
			myTerminalControlSlider.DefaultValue = new float?(MyGridPhysics.ShipMaxLinearVelocity());
			myTerminalControlSlider.Getter = ((MyFlightMovementBlock x) => x.m_autopilotComponent.SpeedLimit);
			myTerminalControlSlider.Setter = delegate(MyFlightMovementBlock x, float v)
			{
				x.m_autopilotComponent.SpeedLimit = v;
			};
			myTerminalControlSlider.Writer = delegate(MyFlightMovementBlock x, StringBuilder sb)
			{
				sb.Append(MyValueFormatter.GetFormatedFloat(x.m_autopilotComponent.SpeedLimit, 0)).Append(MyTexts.Get(MySpaceTexts.MeasurementUnit_Mps));
			};
			myTerminalControlSlider.EnableActions(0.05f, null, null);
			MyTerminalControlFactory.AddControl<MyFlightMovementBlock>(myTerminalControlSlider);
			// A parameterised action. The dialog collects a value between 0 and the ship's maximum
			// velocity, and OnSetSpeedLimitApplied checks that value before applying it.
			MyTerminalControlFactory.AddAction<MyFlightMovementBlock>(new MyTerminalAction<MyFlightMovementBlock>("SetSpeedLimit", MyTexts.Get(MySpaceTexts.BlockActionTitle_SetSpeedLimit), new Action<MyFlightMovementBlock, ListReader<TerminalActionParameter>>(OnSetSpeedLimitApplied), null, MyTerminalActionIcons.SET_VALUE)
			{
				DoUserParameterRequestWithItem = delegate(IUserCustomizableTerminalAction item, Action<bool> action)
				{
					MyGuiSandbox.ShowSetValueActionDialog(item, action, 0f, MyGridPhysics.ShipMaxLinearVelocity(), 0f, "Spd: {0}", MySpaceTexts.BlockActionTitle_SetSpeedLimit, false, 1f, null, null);
				},
				ParameterDefinitions = 
				{
					TerminalActionParameter.Get(string.Empty)
				}
			});
			MyTerminalControlSlider<MyFlightMovementBlock> myTerminalControlSlider2 = new MyTerminalControlSlider<MyFlightMovementBlock>("MinHeightAboveTerrain", MySpaceTexts.BlockPropertyTitle_MinHeightAboveTerrain, MySpaceTexts.BlockPropertyTooltip_MinHeightAboveTerrain, false, false);
			myTerminalControlSlider2.SetLimits(0f, 500f);
			// The slider shows and formats MinHeightAboveTerrainUnadjusted, while the setter
			// writes MinHeightAboveTerrain.
			myTerminalControlSlider2.Getter = ((MyFlightMovementBlock x) => x.m_autopilotComponent.MinHeightAboveTerrainUnadjusted);
			myTerminalControlSlider2.Setter = delegate(MyFlightMovementBlock x, float v)
			{
				x.m_autopilotComponent.MinHeightAboveTerrain = v;
			};
			myTerminalControlSlider2.Writer = delegate(MyFlightMovementBlock x, StringBuilder sb)
			{
				sb.Append(MyValueFormatter.GetFormatedFloat(x.m_autopilotComponent.MinHeightAboveTerrainUnadjusted, 0)).Append(MyTexts.Get(MySpaceTexts.MeasurementUnit_Meter));
			};
			myTerminalControlSlider2.EnableActions(0.05f, null, null);
			MyTerminalControlFactory.AddControl<MyFlightMovementBlock>(myTerminalControlSlider2);
			MyTerminalControlCheckbox<MyFlightMovementBlock> myTerminalControlCheckbox = new MyTerminalControlCheckbox<MyFlightMovementBlock>("AlignToGravity", MySpaceTexts.BlockPropertyTitle_AlignToGravity, MySpaceTexts.BlockPropertyTooltip_AlignToGravity, null, null, false, true, false, 0.2f);
			myTerminalControlCheckbox.Enabled = ((MyFlightMovementBlock x) => true);
			myTerminalControlCheckbox.Getter = ((MyFlightMovementBlock x) => x.m_autopilotComponent.IsAlignedToGravity);
			myTerminalControlCheckbox.Setter = delegate(MyFlightMovementBlock x, bool v)
			{
				x.m_autopilotComponent.IsAlignedToGravity = v;
			};
			myTerminalControlCheckbox.EnableAction(null);
			myTerminalControlCheckbox.EnableOnOffActions(null);
			MyTerminalControlFactory.AddControl<MyFlightMovementBlock>(myTerminalControlCheckbox);
			// The slider works in degrees from 0 to 90, while the component stores radians. It is
			// editable only while gravity alignment is on.
			MyTerminalControlSlider<MyFlightMovementBlock> myTerminalControlSlider3 = new MyTerminalControlSlider<MyFlightMovementBlock>("MaxPitchAngle", MySpaceTexts.FlightMovementBlock_MaxPitchAngle, MySpaceTexts.FlightMovementBlock_MaxPitchAngle_Tooltip, false, false);
			myTerminalControlSlider3.SetLimits(0f, 90f);
			myTerminalControlSlider3.Enabled = ((MyFlightMovementBlock x) => x.AlignToPGravity);
			myTerminalControlSlider3.Getter = ((MyFlightMovementBlock x) => MathHelper.ToDegrees(x.m_autopilotComponent.MaxPitchAngle));
			myTerminalControlSlider3.Setter = MaxPitchSetter;
			myTerminalControlSlider3.Writer = delegate(MyFlightMovementBlock x, StringBuilder sb)
			{
				sb.Append(MyValueFormatter.GetFormatedFloat(MathHelper.ToDegrees(x.m_autopilotComponent.MaxPitchAngle), 0)).Append(MyTexts.Get(MyCommonTexts.DegreeSymbol));
			};
			myTerminalControlSlider3.EnableActions(0.05f, null, null);
			MyTerminalControlFactory.AddControl<MyFlightMovementBlock>(myTerminalControlSlider3);
			MyTerminalControlSlider<MyFlightMovementBlock> myTerminalControlSlider4 = new MyTerminalControlSlider<MyFlightMovementBlock>("MaxRollAngle", MySpaceTexts.FlightMovementBlock_MaxRollAngle, MySpaceTexts.FlightMovementBlock_MaxRollAngle_Tooltip, false, false);
			myTerminalControlSlider4.SetLimits(0f, 90f);
			myTerminalControlSlider4.Enabled = ((MyFlightMovementBlock x) => x.AlignToPGravity);
			myTerminalControlSlider4.Getter = ((MyFlightMovementBlock x) => MathHelper.ToDegrees(x.m_autopilotComponent.MaxRollAngle));
			myTerminalControlSlider4.Setter = delegate(MyFlightMovementBlock x, float v)
			{
				x.m_autopilotComponent.MaxRollAngle = MathHelper.ToRadians(v);
			};
			myTerminalControlSlider4.Writer = delegate(MyFlightMovementBlock x, StringBuilder sb)
			{
				sb.Append(MyValueFormatter.GetFormatedFloat(MathHelper.ToDegrees(x.m_autopilotComponent.MaxRollAngle), 0)).Append(MyTexts.Get(MyCommonTexts.DegreeSymbol));
			};
			myTerminalControlSlider4.EnableActions(0.05f, null, null);
			MyTerminalControlFactory.AddControl<MyFlightMovementBlock>(myTerminalControlSlider4);
		}
		// Uses only the first parameter. It ignores an empty parameter, any type other than float
		// or double, and NaN. Otherwise the value is clamped, so with a maximum of 100, an input
		// of 250 becomes 100 and an input of -5 becomes 0.
		private static void OnSetSpeedLimitApplied(MyFlightMovementBlock block, VRage.Collections.ListReader<TerminalActionParameter> parameters)
		{
			TerminalActionParameter terminalActionParameter = parameters.FirstOrDefault<TerminalActionParameter>();
			if (terminalActionParameter.IsEmpty)
			{
				return;
			}
			if (terminalActionParameter.TypeCode != TypeCode.Single && terminalActionParameter.TypeCode != TypeCode.Double)
			{
				return;
			}
			float num = Convert.ToSingle(terminalActionParameter.Value);
			if (float.IsNaN(num))
			{
				return;
			}
			block.m_autopilotComponent.SpeedLimit = MathHelper.Clamp(num, 0f, MyGridPhysics.ShipMaxLinearVelocity());
		}
		// Uses x for the component, the activation check and the grid. The grid-wide pitch is
		// updated only while x's AI component is activated.
		private void MaxPitchSetter(MyFlightMovementBlock x, float v)
		{
			// For example, a slider value of 45 is stored as about 0.785 radians.
			x.m_autopilotComponent.MaxPitchAngle = MathHelper.ToRadians(v);
			if (x.m_isActivated)
			{
				x.CubeGrid.GridSystems.AiBlockSystem.MovementBlockMaxPitch = x.m_autopilotComponent.MaxPitchAngle;
			}
		}
		public override void UpdateOnceBeforeFrame()
		{
			base.UpdateOnceBeforeFrame();
			// Forwarded so the component can do its own one-time setup on the first frame.
			m_autopilotComponent.UpdateOnceBeforeFrame();
		}
		// Paired with OnUnregisteredFromGridSystems. It re-installs autopilot control when the
		// grid systems come back with the autopilot still enabled.
		public override void OnRegisteredToGridSystems()
		{
			base.OnRegisteredToGridSystems();
			if (m_autopilotComponent.AutoPilotEnabled)
			{
				m_autopilotComponent.SetAutopilot(true);
			}
		}
		public override void UpdateAfterSimulation10()
		{
			base.UpdateAfterSimulation10();
			m_autopilotComponent.UpdateAfterSimulation10();
		}
		public override void UpdateBeforeSimulation()
		{
			base.UpdateBeforeSimulation();
			// The automatic behaviour runs only while the block is working and the autopilot is
			// enabled.
			if (IsWorking && m_autopilotComponent.AutoPilotEnabled)
			{
				m_automaticBehaviour?.Update();
			}
		}
		// Runs while m_parallelFlag is enabled, so DisableUpdates stops the autopilot's per-frame
		// computation.
		public void UpdateBeforeSimulationParallel()
		{
			m_autopilotComponent.UpdateAutopilot();
		}
		public void UpdateAfterSimulationParallel()
		{
		}
		public override void DisableUpdates()
		{
			base.DisableUpdates();
			m_parallelFlag.Disable(this);
		}
		public override void OnUnregisteredFromGridSystems()
		{
			base.OnUnregisteredFromGridSystems();
			if (m_autopilotComponent.AutoPilotEnabled)
			{
				m_autopilotComponent.RemoveAutoPilot();
			}
		}
		// The lower Priority value wins. On a tie, two grids without physics compare block counts,
		// and two grids with mass compare mass, with the larger EntityId winning when the masses
		// are equal. For example, masses of 5000 and 3000 give true. In any other mix, first wins
		// only when it has no physics.
		public bool HasPriorityOver(IMyShipControl first, IMyShipControl second)
		{
			if (first.Priority < second.Priority)
			{
				return true;
			}
			if (first.Priority > second.Priority)
			{
				return false;
			}
			MyGridPhysics physics = first.CubeGrid.Physics;
			MyGridPhysics physics2 = second.CubeGrid.Physics;
			if (physics == null && physics2 == null)
			{
				return first.CubeGrid.BlocksCount > second.CubeGrid.BlocksCount;
			}
			if (physics != null && physics2 != null && physics.Shape.MassProperties.HasValue && physics2.Shape.MassProperties.HasValue)
			{
				float mass = physics.Shape.MassProperties.Value.Mass;
				float mass2 = physics2.Shape.MassProperties.Value.Mass;
				if (mass == mass2)
				{
					return first.Entity.EntityId > second.Entity.EntityId;
				}
				return mass > mass2;
			}
			else
			{
				return physics == null;
			}
		}
		// Lines are built in this order: the status line (off, AI off, minimum height or idle),
		// then no task block, then each error flag, then the additional text. The idle and no-task
		// cases blank the additional text. Without an AI component or power, only the off message
		// is shown.
		protected override void UpdateDetailedInfo(StringBuilder detailedInfo)
		{
			base.UpdateDetailedInfo(detailedInfo);
			IMyAiBlockComponent myAiBlockComponent;
			if (this.Components.TryGet<IMyAiBlockComponent>(out myAiBlockComponent) && IsPowered)
			{
				StringBuilder stringBuilder = new StringBuilder(AditionalDetailInfo);
				// The server also refreshes the synced copy here, so clients catch up even when
				// this overload runs first.
				if (Sync.IsServer && AditionalDetailInfo.ToString() != this.m_aditionalDetailInfo.Value)
				{
					m_aditionalDetailInfo.Value = AditionalDetailInfo;
				}
				if (!base.CheckIsWorking())
				{
					detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.CombatBlock_StatusMessage_BlockOff));
					detailedInfo.Append("\n");
				}
				else if (!myAiBlockComponent.IsActivated)
				{
					detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.CombatBlock_StatusMessage_AiOff));
					detailedInfo.Append("\n");
				}
				else
				{
					// Shown only when the minimum height is finite. The raw height is rounded to
					// whole meters, so 149.6 is shown as 150 followed by the meter unit.
					if ((m_autopilotComponent.IsWaypointBelowMinHeight || m_autopilotIsBelowMinimalHeight.Value) && !float.IsInfinity(m_autopilotComponent.MinHeightAboveTerrain))
					{
						if (Sync.IsServer)
						{
							m_autopilotIsBelowMinimalHeight.Value = true;
						}
						detailedInfo.AppendStringBuilder(new StringBuilder(string.Format(MyTexts.GetString(MySpaceTexts.FlightBlock_StatusMessage_MaintainingMinimalHeight), ((Math.Round((double)m_autopilotComponent.MinHeightAboveTerraingRaw, 0)).ToString() + MyTexts.GetString(MySpaceTexts.MeasurementUnit_Meter)))));
						detailedInfo.Append("\n");
					}
					else if (!m_autopilotComponent.AutoPilotEnabled || m_autopilotComponent.IsIdle)
					{
						stringBuilder = new StringBuilder();
						detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.FlightBlock_StatusMessage_Idle));
						detailedInfo.Append("\n");
					}
				}
				IMyAiBlockComponent activeAiComponent = base.CubeGrid.GridSystems.AiBlockSystem.GetActiveAiComponent(MyAiBlockType.AgileScatter);
				Sandbox.ModAPI.IMyFunctionalBlock myFunctionalBlock;
				// A task block counts when an active AgileScatter component exists and its entity
				// is either not a functional block or is enabled. If none counts, the Basic type
				// is checked the same way.
				bool hasTaskBlock = activeAiComponent != null && ((myFunctionalBlock = (activeAiComponent.Entity as Sandbox.ModAPI.IMyFunctionalBlock)) == null || myFunctionalBlock.Enabled);
				if (!hasTaskBlock)
				{
					IMyAiBlockComponent activeAiComponent2 = base.CubeGrid.GridSystems.AiBlockSystem.GetActiveAiComponent(MyAiBlockType.Basic);
					Sandbox.ModAPI.IMyFunctionalBlock myFunctionalBlock2;
					hasTaskBlock = activeAiComponent2 != null && ((myFunctionalBlock2 = (activeAiComponent2.Entity as Sandbox.ModAPI.IMyFunctionalBlock)) == null || myFunctionalBlock2.Enabled);
				}
				if (!hasTaskBlock)
				{
					detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.FlightBlock_StatusMessage_NoTaskBlock));
					detailedInfo.Append("\n");
					stringBuilder = new StringBuilder();
				}
				ErrorStates errorStates = m_errorStates.Value | m_localErrorStates;
				if ((errorStates & ErrorStates.NoGyro) == ErrorStates.NoGyro)
				{
					detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.FlightMovementBlock_NoGyro));
					detailedInfo.Append("\n");
				}
				if ((errorStates & ErrorStates.NoThrustInAllDirections) == ErrorStates.NoThrustInAllDirections)
				{
					detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.FlightMovementBlock_NoThrustInAllDirections));
					detailedInfo.Append("\n");
				}
				if ((errorStates & ErrorStates.CollisionAvoidanceError) == ErrorStates.CollisionAvoidanceError)
				{
					detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.Autopilot_Collision_Avoidance_Error));
					detailedInfo.Append("\n");
				}
				// The additional text goes last, below any status and error lines.
				if (stringBuilder != null)
				{
					detailedInfo.AppendStringBuilder(stringBuilder);
					return;
				}
			}
			else
			{
				detailedInfo.AppendStringBuilder(MyTexts.Get(MySpaceTexts.CombatBlock_StatusMessage_BlockOff));
				detailedInfo.Append("\n");
			}
		}
		private void AiBlockSystem_OnFlightBlockAditionalDetailInfoChanged()
		{
			UpdateDetailedInfo();
		}
		// Electricity power is required as well as the base working checks, so UpdateIsWorking
		// follows power changes.
		protected override bool CheckIsWorking()
		{
			return base.ResourceSink != null && base.ResourceSink.IsPoweredByType(MyResourceDistributorComponent.ElectricityId) && base.CheckIsWorking();
		}
		// When damage stops the block working while the autopilot is on, the autopilot is switched
		// off and the automatic behaviour is told to stop. The sink update and remote property
		// refresh happen in every case.
		private void ComponentStack_IsFunctionalChanged()
		{
			if (!IsWorking && m_autopilotComponent.AutoPilotEnabled)
			{
				m_autopilotComponent.SetAutoPilotEnabled(false);
				m_automaticBehaviour?.StopWorking();
			}
			base.ResourceSink.Update();
			m_autopilotComponent.RaisePropertiesChangedRemote();
			UpdateDetailedInfo();
		}
		private void Receiver_IsPoweredChanged()
		{
			// Re-evaluates CheckIsWorking, so a power loss turns IsWorking false.
			base.UpdateIsWorking();
			m_autopilotComponent.RaisePropertiesChangedRemote();
			UpdateDetailedInfo();
		}
		// This and the other action and input members below do nothing or return false. The block
		// is driven only through the autopilot component.
		public void BeginShoot(MyShootActionEnum action)
		{
		}
		public void EndShoot(MyShootActionEnum action)
		{
		}
		public bool ShouldEndShootingOnPause(MyShootActionEnum action)
		{
			return false;
		}
		public void OnBeginShoot(MyShootActionEnum action)
		{
		}
		public void OnEndShoot(MyShootActionEnum action)
		{
		}
		public void UseFinished()
		{
		}
		public void PickUpFinished()
		{
		}
		public void Sprint(bool enabled)
		{
		}
		public void SwitchToWeapon(MyDefinitionId weaponDefinition)
		{
		}
		public void SwitchToWeapon(MyToolbarItemWeapon weapon)
		{
		}
		public bool CanSwitchToWeapon(MyDefinitionId? weaponDefinition)
		{
			return false;
		}
		public void SwitchAmmoMagazine()
		{
		}
		public bool CanSwitchAmmoMagazine()
		{
			return false;
		}
		public void SwitchBroadcasting()
		{
		}
		public MyEntityCameraSettings GetCameraEntitySettings()
		{
			return null;
		}
		// Ignores every flag and returns the block's own world matrix.
		public MatrixD GetHeadMatrix(bool includeY, bool includeX = true, bool forceHeadAnim = false, bool forceHeadBone = false)
		{
			return base.PositionComp.WorldMatrixRef;
		}
		public void MoveAndRotate(Vector3 moveIndicator, Vector2 rotationIndicator, float rollIndicator)
		{
		}
		public void MoveAndRotateStopped()
		{
		}
		public void Use()
		{
		}
		public void UseContinues()
		{
		}
		public void PickUp()
		{
		}
		public void PickUpContinues()
		{
		}
		public void Up()
		{
		}
		public void Down()
		{
		}
		public void Jump(Vector3 moveindicator = default(Vector3))
		{
		}
		public void SwitchWalk()
		{
		}
		public void Crouch()
		{
		}
		public void ShowInventory()
		{
		}
		public void ShowTerminal()
		{
		}
		public void ShowRemoteAccessMenu()
		{
		}
		public void SwitchThrusts()
		{
		}
		public void SwitchDamping()
		{
		}
		public void SwitchLights()
		{
		}
		public bool CanSwitchLandingGears
		{
			get
			{
				return false;
			}
		}
		public void SwitchLandingGears()
		{
		}
		public void SwitchHandbrake()
		{
		}
		public void SwitchReactors()
		{
		}
		public void SwitchReactorsLocal()
		{
		}
		public void SwitchHelmet()
		{
		}
		public void DrawHud(IMyCameraController camera, long playerId)
		{
		}
		public void Die()
		{
		}
		// Without a grid or thrust component, the getter falls back to the maximum
		// relative-dampening distance and the setter does nothing.
		public float RelativeDampeningDistance
		{
			get
			{
				float? num = base.CubeGrid?.EntityThrustComponent?.RelativeDampeningDistance;
				if (num == null)
				{
					return MyEntityThrustComponent.MAX_DISTANCE_RELATIVE_DAMPENING;
				}
				return num.GetValueOrDefault();
			}
			set
			{
				if (base.CubeGrid?.EntityThrustComponent != null)
				{
					base.CubeGrid.EntityThrustComponent.RelativeDampeningDistance = value;
				}
			}
		}
		VRage.ModAPI.IMyEntity VRage.Game.ModAPI.Interfaces.IMyControllableEntity.RelativeDampeningTarget
		{
			get
			{
				return RelativeDampeningEntity;
			}
			set
			{
				// A target that is not a MyEntity is stored as null.
				RelativeDampeningEntity = (value as MyEntity);
			}
		}
		void IMyShipControl.UpdateControls()
		{
		}
		// Zeroes gyro torque and both thrust vectors. The thrust vectors are left alone when the
		// grid has no thrust component.
		public void ClearMovementControl()
		{
			CubeGrid.GridSystems.GyroSystem.ControlTorque = Vector3.Zero;
			MyEntityThrustComponent myEntityThrustComponent = CubeGrid.Components.Get<MyEntityThrustComponent>();
			if (myEntityThrustComponent != null)
			{
				myEntityThrustComponent.AutoPilotControlThrust = Vector3.Zero;
				myEntityThrustComponent.ControlThrust = Vector3.Zero;
			}
		}
		// A null list clears the current waypoint first. This affects the damping decision below.
		public void SetWaypoints(List<MyAutopilotWaypoint> waypoints, bool continueOnCurrentCourse, bool continueOnReversedCourse)
		{
			if (waypoints == null)
			{
				CurrentWaypoint = null;
			}
			// Follows the two course flags and the run state. With continueOnReversedCourse false
			// the result is true. With it true, the result is true only when the autopilot is on
			// and a waypoint is current, and false otherwise.
			bool updateDampingIfDisabled = !continueOnReversedCourse || (m_autopilotComponent.AutoPilotEnabled.Value && CurrentWaypoint != null);
			m_autopilotComponent.SetWaypoints(waypoints, continueOnCurrentCourse, continueOnReversedCourse, updateDampingIfDisabled);
			IMyAiBlockComponent myAiBlockComponent;
			// The autopilot is enabled only when the block's AI component is activated. An
			// inactive block keeps the waypoints but does not fly them.
			if (this.Components.TryGet<IMyAiBlockComponent>(out myAiBlockComponent) && myAiBlockComponent.IsActivated)
			{
				m_autopilotComponent.SetAutoPilotEnabled(true);
			}
			UpdateDetailedInfo();
		}
		// Enables the autopilot only when the AI component is activated, and does nothing
		// otherwise.
		public void EnableAutopilot(bool continueOnCurrentCourse)
		{
			IMyAiBlockComponent myAiBlockComponent;
			if (this.Components.TryGet<IMyAiBlockComponent>(out myAiBlockComponent) && myAiBlockComponent.IsActivated)
			{
				m_autopilotComponent.SetAutoPilotEnabled(true);
			}
		}
		public void SetWaypoint(MyAutopilotWaypoint waypoint)
		{
			m_autopilotComponent.SetWaypoint(waypoint);
			IMyAiBlockComponent myAiBlockComponent;
			if (this.Components.TryGet<IMyAiBlockComponent>(out myAiBlockComponent) && myAiBlockComponent.IsActivated)
			{
				m_autopilotComponent.SetAutoPilotEnabled(true);
			}
			UpdateDetailedInfo();
		}
		// Matrix updates are dropped while the AI component is missing or inactive.
		private void UpdateWaypointMatrix(MatrixD matrix)
		{
			IMyAiBlockComponent myAiBlockComponent;
			if (this.Components.TryGet<IMyAiBlockComponent>(out myAiBlockComponent) && myAiBlockComponent.IsActivated)
			{
				m_autopilotComponent.UpdateWaypointMatrix(matrix);
			}
		}
		public void SetCustomMovementFunction(CustomMovementFunction function)
		{
			m_autopilotComponent.SetCustomMovementFunction(function);
			UpdateDetailedInfo();
		}
		public void SetCustomAdjustWaypointAboveMinHeightFunction(CustomAdjustWaypointAboveMinHeightFunction function)
		{
			m_autopilotComponent.SetCustomAdjustWaypointAboveMinHeightFunction(function);
			UpdateDetailedInfo();
		}
		public void RemoveWaypoint(MyAutopilotWaypoint waypoint)
		{
			m_autopilotComponent.RemoveWaypoint(waypoint);
			UpdateDetailedInfo();
		}
		// Returns false and a null component when Init has not provided one.
		public bool GetComponent(out MyAutopilotComponent component)
		{
			component = m_autopilotComponent;
			return m_autopilotComponent != null;
		}
		// Appends to the caller's list without clearing it and skips null entries. A null list
		// does nothing.
		public void GetWaypoints(List<IMyAutopilotWaypoint> points)
		{
			if (points == null)
			{
				return;
			}
			if (m_autopilotComponent != null)
			{
				foreach (MyAutopilotWaypoint myAutopilotWaypoint in m_autopilotComponent.Waypoints)
				{
					IMyAutopilotWaypoint myAutopilotWaypoint2 = myAutopilotWaypoint;
					if (myAutopilotWaypoint != null)
					{
						points.Add(myAutopilotWaypoint2);
					}
				}
			}
		}
		public void AddWaypoint(IMyAutopilotWaypoint waypoint)
		{
			if (m_autopilotComponent != null)
			{
				// Only the waypoint's matrix, related entity id and name are sent, and the
				// component's AddWaypointBroadcast builds the waypoint from them. The info refresh
				// below runs without waiting for that event to be handled.
				MyMultiplayer.RaiseEvent<MyFlightMovementBlock,MatrixD,long,string>(this, (MyFlightMovementBlock x) => x.m_autopilotComponent.AddWaypointBroadcast, waypoint.Matrix, waypoint.RelatedEntityId, waypoint.Name, default(VRage.Network.EndpointId));
			}
			UpdateDetailedInfo();
		}
		public void RemoveWaypoint(IMyAutopilotWaypoint waypoint)
		{
			if (m_autopilotComponent != null)
			{
				foreach (MyAutopilotWaypoint myAutopilotWaypoint in m_autopilotComponent.Waypoints)
				{
					// Matches by reference. For each match, the removal event carries a
					// one-element array with that waypoint's index in the current list.
					if (waypoint == myAutopilotWaypoint)
					{
						MyMultiplayer.RaiseEvent<MyFlightMovementBlock,int[]>(this, (MyFlightMovementBlock x) => x.m_autopilotComponent.OnRemoveWaypoints, new int[]
						{
							m_autopilotComponent.Waypoints.IndexOf(myAutopilotWaypoint)
						}, default(VRage.Network.EndpointId));
					}
				}
			}
			UpdateDetailedInfo();
		}
		// Explicit interface view that returns the grid this block belongs to.
		MyCubeGrid IMyShipControl.CubeGrid
		{
			get
			{
				return base.CubeGrid;
			}
		}
	}
}
