/*
 * Bridges a terminal block and the session-wide grid storage: most public client methods save a
 * reply callback in a field and raise a server event, whose endpoint resolves the sender's
 * identity through GetContext, reads or changes MyGridsStorageSessionComponent, and answers the
 * sender with a client event that invokes that callback. Broadcast events tell clients when the
 * stored-grid or order lists change. Three synced settings (pivot offset in large-block steps,
 * precision mode, pivot visibility) are edited through terminal controls, drawn as a marker while
 * precision and pivot display are both on, and used as the spawn point for immediate retrievals.
 * Deposits may first empty the construct's inventories into floating objects or a loot bag.
 */
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Physics;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.EntityComponents.Interfaces;
using Sandbox.Game.GameSystems.BankingAndCurrency;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.Weapons;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using SpaceEngineers.Game.SessionComponents;
using System;
using System.Collections.Generic;
using System.Linq;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Groups;
using VRage.Library.Utils;
using VRage.ModAPI;
using VRage.Network;
using VRage.Sync;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>
    /// Registered under its own type and under IMyGridStorageProxy, so code holding the proxy
    /// interface reaches this component; the builder attribute ties it to
    /// MyObjectBuilder_GridsStorageEntityComponent, which Serialize casts to.
    /// </summary>
    [MyComponentType(typeof(MyGridsStorageEntityComponent), typeof(IMyGridStorageProxy))]
    [MyComponentBuilder(typeof(MyObjectBuilder_GridsStorageEntityComponent), true)]
    public class MyGridsStorageEntityComponent : MyUpdatingEntityComponent, IMyTerminalControlsProviderComponent, IMyGridStorageProxy
    {

        /// <summary>
        /// Bound of each offset slider, counted in pivot steps, not metres; with a 2.5 m step the
        /// pivot can sit up to 250 m from the block along each axis.
        /// </summary>
        private const int OFFSET_LIMIT = 100;
        /// <summary>
        /// Radius in metres of the sphere around the block that GetGridsInDesignatedArea searches
        /// for grids to offer for storage.
        /// </summary>
        private const int SPHERE_QUERY_R = 200;

        public override string ComponentTypeDebugString => nameof(MyGridsStorageEntityComponent);

        public int TerminalControlCreationPriority => 0;

        public bool PrecisePlacementMode => m_precisionMode.Value;

        /// <summary>
        /// Integer offset of the pivot in the block's local axes; GetPivotWorld multiplies it by
        /// m_pivotStepScale and flips Z before turning it into a world position.
        /// </summary>
        private readonly Sync<Vector3I, SyncDirection.BothWays> m_pivotPosition; //measured in steps.
        /// <summary>
        /// When true, immediate retrievals spawn at the pivot and the pivot-related terminal
        /// controls become visible.
        /// </summary>
        private Sync<bool, SyncDirection.BothWays> m_precisionMode;
        private Sync<bool, SyncDirection.BothWays> m_showPivot;

        // Controls pivot appearance
        private float MARKER_FLOOR_OFFSET = 0.05f;
        /// <summary>
        /// Read once when the component is constructed, so the definitions must already be loaded;
        /// every pivot step and marker size scales with it.
        /// </summary>
        private readonly float m_pivotStepScale = MyDefinitionManager.Static.GetCubeSize(MyCubeSize.Large);

        // Client for sequential requests
        private bool m_clientRequestInProgress;

        // Client invocation callback for various operations
        private Action<bool, bool> m_expediteCallback;
        /// <summary>
        /// Like the field above, each of these holds only the latest callback passed to its public
        /// method; a second request before the reply overwrites it, and the reply invokes whatever
        /// is stored when it arrives.
        /// </summary>
        private Action<long> m_deployCommandFailureCallback;
        private Action<bool> m_getAutoDeployStateCallback;
        private Action<List<MyGridStorageItemInfo>> m_getNearbyGridsCallback;
        private Action<List<MyGridRetrievalOrder>> m_getOrdersCallback;
        private Action<List<MyGridStorageItemInfo>> m_getStoredGridsCallback;
        private Action<Guid, MyGridStorageRequestResult> m_setOwnershipKindCallback;
        private Action<Guid, MyGridStorageRequestResult, MySession.LimitResult, List<string>> m_validateRetrievalCallback;
        private Action<long, MyGridStorageRequestResult> m_validateStoreGridCallback;

        /// <summary>
        /// Set in OnAddedToScene; every server endpoint dereferences it, so endpoints require the
        /// block to have been added to the scene.
        /// </summary>
        private MyGridsStorageSessionComponent m_sessionComponent;

        /// <summary>
        /// Invoked on the requesting client only with a failed deposit result; a successful deposit
        /// goes through StorageRequestFinishedCallbackClient, which does not call this.
        /// </summary>
        public Action<MyGridStorageRequestResult> DepositRequestCallback { get; set; }

        /// <summary>
        /// Invoked with failed retrieval results, and also with Success when RetrieveGridTrusted
        /// queues a delayed order.
        /// </summary>
        public Action<MyGridStorageRequestResult> RetrievalRequestCallback { get; set; }

        /// <summary>
        /// Raised through a broadcast event, so every client with this component sees deletions,
        /// not just the one that asked.
        /// </summary>
        public Action<Guid, MyGridStorageRequestResult> OnGridDeleted { get; set; }

        /// <summary>
        /// Raised by both grid-dirty events; listeners are expected to request the stored grids
        /// again.
        /// </summary>
        public Action OnGridDataDirty { get; set; }

        /// <summary>
        /// Raised when the retrieval order list changed, for example after an order was queued,
        /// expedited, cancelled or deployed.
        /// </summary>
        public Action OnOrderDataDirty { get; set; }

        /// <summary>
        /// Shared by all instances of this component; DrawPivot clears it right after scanning so
        /// each ray cast starts from an empty list.
        /// </summary>
        private static readonly List<MyPhysics.HitInfo> m_tmpHitList = new List<MyPhysics.HitInfo>();

        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            // The base part is restored first so the cast below only adds this component's own
            // fields.
            base.Deserialize(builder);
            MyObjectBuilder_GridsStorageEntityComponent ob;
            if ((ob = builder as MyObjectBuilder_GridsStorageEntityComponent) != null)
            {
                // The pivot, precision flag and visibility flag are taken from the saved builder
                // and overwrite the defaults set in Init.
                m_pivotPosition.SetLocalValue(ob.Pivot);
                m_precisionMode.Value = ob.PrecisionMode;
                m_showPivot.Value = ob.ShowPivot;

                // Per-frame updates exist only to draw the pivot marker, so a dedicated server
                // never turns them on; clients turn them on only when precision mode and pivot
                // display are both set.
                if (!Sync.IsDedicated)
                {
                    if(m_showPivot && m_precisionMode)
                    {
                        NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
                    }
                    else
                    {
                        NeedsUpdate &= ~MyEntityUpdateEnum.EACH_FRAME;
                    }
                }
            }
        }


        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            // The cast assumes the base creates the builder type registered for this component;
            // the three synced values are then copied onto it.
            MyObjectBuilder_GridsStorageEntityComponent ob = (MyObjectBuilder_GridsStorageEntityComponent)base.Serialize(copy);
            ob.Pivot = m_pivotPosition;
            ob.ShowPivot = m_showPivot;
            ob.PrecisionMode = m_precisionMode;
            return ob;
        }

        /// <summary>
        /// Always serialized so the pivot offset and both toggles survive a save and reload.
        /// </summary>
        public override bool IsSerialized() => true;

        public override void Init(MyComponentDefinitionBase definition)
        {
            // Pivot display defaults to on; a saved builder passed to Deserialize replaces this
            // value.
            m_showPivot.SetLocalValue(true);
        }

        public void CreateTerminalControls<T>() where T : MyTerminalBlock
        {
            // Controls are registered once per component type and shared by every block carrying
            // it, so the getters and setters below are static and look the component up on the
            // block passed to them.
            if (MyTerminalControlFactory.AreControlsCreated<MyGridsStorageEntityComponent>())
                return;

            // Turning precision mode on or off also toggles per-frame drawing and refreshes the
            // block's properties so the controls that depend on it appear or disappear.
            var precisionToggle = new MyTerminalControlCheckbox<T>("PrecisionModeToggle", MySpaceTexts.ServicesTerminal_GridStorage_PrecisionMode, MySpaceTexts.ServicesTerminal_GridStorage_PrecisionModeTooltip)
            {
                Getter = GetPrecisionModeToggleValue,
                Setter = SetPrecisionModeToggleValue
            };
            MyTerminalControlFactory.AddControl<MyGridsStorageEntityComponent>(precisionToggle);

            // This checkbox and the three offset sliders are visible only while precision mode is
            // on.
            var pivotToggle = new MyTerminalControlCheckbox<T>("ShowPivotToggle", MySpaceTexts.ServicesTerminal_GridStorage_ShowPivot, MySpaceTexts.ServicesTerminal_GridStorage_ShowPivotTooltip)
            {
                Getter = GetShowPivotToggleValue,
                Setter = SetShowPivotToggleValue,
                Visible = PrecisionDependentVisibility<T>
            };
            MyTerminalControlFactory.AddControl<MyGridsStorageEntityComponent>(pivotToggle);

            var offsetX = new MyTerminalControlSlider<T>("OffsetX", MySpaceTexts.BlockPropertyTitle_ProjectionOffsetX, MySpaceTexts.Blank)
            {
                Visible = PrecisionDependentVisibility<T>
            };
            // Slider range is -100 to 100 steps; the setter stores a rounded integer, so the
            // slider never holds fractional steps.
            offsetX.SetLimits(-OFFSET_LIMIT, OFFSET_LIMIT);
            offsetX.DefaultValue = 0f;
            offsetX.Getter = x => GetPivotVectorComponent(x, 0);
            // Index 0 edits X of the pivot vector; the writer prints the whole-step value shown in
            // the terminal.
            offsetX.Setter = (x, v) => SetPivotVectorComponent(x, 0, v);
            offsetX.Writer = (x, result) => result.AppendInt32(GetPivotVectorComponent(x, 0));
            offsetX.EnableActions(); // remove this to disable keyboard and controller support
            MyTerminalControlFactory.AddControl<MyGridsStorageEntityComponent>(offsetX);

            var offsetY = new MyTerminalControlSlider<T>("OffsetY", MySpaceTexts.BlockPropertyTitle_ProjectionOffsetY, MySpaceTexts.Blank)
            {
                Visible = PrecisionDependentVisibility<T>
            };
            offsetY.SetLimits(-OFFSET_LIMIT, OFFSET_LIMIT);
            offsetY.DefaultValue = 0f;
            offsetY.Getter = x => GetPivotVectorComponent(x, 1);
            // Index 1 edits Y, along the block's Up axis.
            offsetY.Setter = (x, v) => SetPivotVectorComponent(x, 1, v);
            offsetY.Writer = (x, result) => result.AppendInt32(GetPivotVectorComponent(x, 1));
            offsetY.EnableActions(); // remove this to disable keyboard and controller support
            MyTerminalControlFactory.AddControl<MyGridsStorageEntityComponent>(offsetY);

            var offsetZ = new MyTerminalControlSlider<T>("OffsetZ", MySpaceTexts.BlockPropertyTitle_ProjectionOffsetZ, MySpaceTexts.Blank)
            {
                Visible = PrecisionDependentVisibility<T>
            };
            offsetZ.SetLimits(-OFFSET_LIMIT, OFFSET_LIMIT);
            offsetZ.DefaultValue = 0f;
            offsetZ.Getter = x => GetPivotVectorComponent(x, 2);
            // Index 2 edits Z; GetPivotWorld negates it before transforming into world space.
            offsetZ.Setter = (x, v) => SetPivotVectorComponent(x, 2, v);
            offsetZ.Writer = (x, result) => result.AppendInt32(GetPivotVectorComponent(x, 2));
            offsetZ.EnableActions(); // remove this to disable keyboard and controller support
            MyTerminalControlFactory.AddControl<MyGridsStorageEntityComponent>(offsetZ);
        }

        public override void OnAddedToScene()
        {
            base.OnAddedToScene();

            // Cached here because the server endpoints and OnBlockEntityClosing all use it.
            m_sessionComponent = MySession.Static.GetComponent<MyGridsStorageSessionComponent>();

            // When the block closes, its pending retrieval orders are removed through
            // OnBlockEntityClosing.
            Entity.OnClosing += OnBlockEntityClosing;
        }

        private void OnBlockEntityClosing(VRage.ModAPI.IMyEntity obj)
        {
            // Orders that point to this terminal's entity id are removed when the block closes;
            // while the session is unloading nothing is removed.
            if (!MySession.Static.IsUnloading)
                m_sessionComponent.RemoveOrdersForTerminal(Entity.EntityId);
        }

        public override void UpdateAfterSimulation()
        {
            base.UpdateAfterSimulation();

            // Runs only while EACH_FRAME is set, which happens on a client with both precision
            // mode and pivot display on.
            DrawPivot(GetPivotWorld());
        }

        private void DrawPivot(Vector3D pos)
        {
            // Nothing is drawn if the owning entity is not a cube block, because the marker is
            // oriented by the block's world matrix.
            MyCubeBlock container = Container.Entity as MyCubeBlock;
            if (container == null)
                return;

            Vector3D cameraPos = MySector.MainCamera.Position;

            float pivotDist = Vector3.Distance(cameraPos, pos);

            // Decides whether any marker is drawn at all: under 30 m it is always drawn, from 30 m
            // to 200 m only if the ray finds nothing but the block's own grid, and at 200 m or
            // more never.
            bool useDepthTest = false;

            if(pivotDist < 30)
                useDepthTest = true;
            else if(pivotDist < 200)
            {
                // Example: pivot 50 m away with only the terminal's grid in between stays visible;
                // another ship between camera and pivot hides it.
                useDepthTest = true;

                // check for obstructions if close
                MyPhysics.CastRay(cameraPos + (pos-cameraPos).Normalized()*0.9, pos, m_tmpHitList);

                // The ray starts 0.9 m in front of the camera along the camera-to-pivot direction
                // and ends at the pivot.
                foreach(var hit in m_tmpHitList)
                {
                    // Hits on the block's own grid are ignored, so a pivot placed next to or
                    // inside the home grid still shows.
                    if(hit.HkHitInfo.GetHitEntity() != container.CubeGrid)
                    {
                        useDepthTest = false;
                        break;
                    }
                }
                // Cleared because the list is static and shared by every instance.
                m_tmpHitList.Clear();
            }
            

            if (useDepthTest)
            {
                MatrixD groundWorldMatrix = container.WorldMatrix;

                float markerScale = 1.31f;
                float POINTER_HEIGHT = 1f;
                Vector4 color = Color.White.ToVector4();
                // Angle in radians grows by 1 every 60 frames; at frame 120 the arrow has turned 2
                // radians about the block's Up axis.
                var angle = MySession.Static.GameplayFrameCounter / 60f; // normalized per second
                var rotation = QuaternionD.CreateFromAxisAngle(groundWorldMatrix.Up, angle);

                // The arrow hangs above the pivot: with a 2.5 m step it sits (1 - 0.05) * 2.5 +
                // 0.5 = 2.875 m above along Up, facing down and spinning.
                MyTransparentGeometry.AddBillboardOriented(
                    MyStringId.GetOrCompute("DirArrowWhite"),
                    color,
                    pos + groundWorldMatrix.Up * ((1f - MARKER_FLOOR_OFFSET) * m_pivotStepScale + POINTER_HEIGHT / 2), //Show just above the marker
                    rotation * groundWorldMatrix.Right,
                    groundWorldMatrix.Down,
                    POINTER_HEIGHT / 2);

                // Outer square scaled by step * 1.31, 3.275 with a 2.5 m step, lying in the
                // block's Forward/Right plane.
                MyTransparentGeometry.AddBillboardOriented(
                    MyStringId.GetOrCompute("RoundedSquare"),
                    color,
                    pos,
                    groundWorldMatrix.Forward,
                    groundWorldMatrix.Right,
                    m_pivotStepScale * markerScale);

                // Inner square at half the outer scale, 1.6375 with a 2.5 m step, drawn at the
                // same point.
                MyTransparentGeometry.AddBillboardOriented(
                    MyStringId.GetOrCompute("RoundedSquare"),
                    color,
                    pos,
                    groundWorldMatrix.Forward,
                    groundWorldMatrix.Right,
                    m_pivotStepScale / 2 * markerScale);
            }
        }

        private static bool GetPrecisionModeToggleValue<T>(T containerBlock) where T : MyTerminalBlock
        {
            MyGridsStorageEntityComponent c;
            MyEntityComponentContainer container = containerBlock.Components;
            // Returns false when the block carries no such component, so controls fall back to
            // unchecked.
            return container.TryGet<MyGridsStorageEntityComponent>(out c) && c.m_precisionMode;
        }

        private static void SetPrecisionModeToggleValue<T>(T containerBlock, bool val) where T : MyTerminalBlock
        {
            MyGridsStorageEntityComponent c;
            MyEntityComponentContainer container = containerBlock.Components;
            if(container.TryGet<MyGridsStorageEntityComponent>(out c))
            {
                // Writing Value on the synced field also sends the change to the other side, since
                // the field is synced both ways.
                c.m_precisionMode.Value = val;
                // Same rule as in Deserialize: per-frame drawing only while both flags are on.
                if (c.m_showPivot && c.m_precisionMode)
                {
                    c.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
                }
                else
                {
                    c.NeedsUpdate &= ~MyEntityUpdateEnum.EACH_FRAME;
                }

                // Refreshes the terminal so the pivot checkbox and sliders pick up their new
                // visibility.
                containerBlock.RaisePropertiesChanged();
            }
        }

        private static bool PrecisionDependentVisibility<T>(T containerBlock) where T : MyTerminalBlock
        {
            MyGridsStorageEntityComponent c;
            MyEntityComponentContainer container = containerBlock.Components;
            // Visibility predicate shared by the pivot checkbox and all three sliders.
            return container.TryGet<MyGridsStorageEntityComponent>(out c) && c.m_precisionMode;
        }

        private static bool GetShowPivotToggleValue<T>(T containerBlock) where T : MyTerminalBlock
        {
            MyGridsStorageEntityComponent c;
            MyEntityComponentContainer container = containerBlock.Components;
            return container.TryGet<MyGridsStorageEntityComponent>(out c) && c.m_showPivot;
        }

        private static void SetShowPivotToggleValue<T>(T containerBlock, bool val) where T : MyTerminalBlock
        {
            MyGridsStorageEntityComponent c;
            MyEntityComponentContainer container = containerBlock.Components;
            if (container.TryGet<MyGridsStorageEntityComponent>(out c))
            {
                // Unlike the precision setter, this one does not raise a properties change, since
                // no other control's visibility depends on it.
                c.m_showPivot.Value = val;
                if (c.m_showPivot && c.m_precisionMode)
                {
                    c.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
                }
                else
                {
                    c.NeedsUpdate &= ~MyEntityUpdateEnum.EACH_FRAME;
                }
            }
        }

        private static void SetPivotVectorComponent<T>(T containerBlock, int index, float val) where T : MyTerminalBlock
        {
            MyGridsStorageEntityComponent c;
            MyEntityComponentContainer container = containerBlock.Components;
            if (container.TryGet<MyGridsStorageEntityComponent>(out c))
            {
                // The whole vector is read, one component replaced and the vector written back, so
                // the synced field carries a complete new value.
                Vector3I val2 = c.m_pivotPosition;
                // Convert.ToInt32 rounds to the nearest integer with ties to even: 2.5 becomes 2
                // and 3.5 becomes 4.
                val2[index] = Convert.ToInt32(val);
                c.m_pivotPosition.Value = val2;
            }
            
        }

        private static int GetPivotVectorComponent<T>(T containerBlock, int index) where T : MyTerminalBlock
        {
            MyGridsStorageEntityComponent c;
            MyEntityComponentContainer container = containerBlock.Components;
            if (container.TryGet<MyGridsStorageEntityComponent>(out c))
            {
                // Index 0, 1 or 2 picks X, Y or Z of the pivot vector.
                return c.m_pivotPosition.Value[index];
            }
            // Blocks without the component read as 0 in the sliders.
            return 0;
        }

#region Client-server management events
        [Event, Reliable, Client]
        private void GetStoredGridsReply(List<MyStoredGridsDataTuple> data)
        {
            // Runs on the client and flattens each server tuple into the info model handed to the
            // stored callback.
            List<MyGridStorageItemInfo> reply = new List<MyGridStorageItemInfo>();
            foreach(var tuple in data)
            {
                // Reuse existing code to deserialize BlockLimits (which is serialized only to avoid a cyclical dependency on Sandbox.Game)
                tuple.SessionData.SavedGridDetails = tuple.StorageData;
                // BlockLimits is read from the serializable wrapper's Dictionary, and ownership
                // data comes from the session record rather than the saved details.
                MyGridStorageItemInfo item = new MyGridStorageItemInfo()
                {
                    BlockCount = tuple.StorageData.BlockCount,
                    BlockLimits = tuple.StorageData.BlockLimits.Dictionary,
                    DisplayName = tuple.StorageData.DisplayName,
                    GridType = tuple.StorageData.GridType,
                    Id = tuple.Id,
                    OwnerId = tuple.SessionData.OwnerId,
                    OwnershipKind = tuple.SessionData.OwnershipKind,
                    PcuCount = tuple.StorageData.PcuCount
                };
                reply.Add(item);
            }
            // Invokes the callback stored by GetStoredGrids; if none is stored the reply is
            // dropped.
            m_getStoredGridsCallback?.InvokeIfNotNull(reply);
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity)]
        private void GetStoredGridsEndpoint()
        {
            // An unresolved sender gets no reply; GetContext has already reported the validation
            // failure.
            if (!GetContext(out MyIdentity callerIdentity))
                return;
            var storedGridsData = m_sessionComponent.GetStoredGridsData();
            List<MyStoredGridsDataTuple> storedGrids = new List<MyStoredGridsDataTuple>();
            foreach (var kvp in storedGridsData)
            {
                // Visibility is decided per record against the caller's identity, so each client
                // receives its own filtered list.
                bool isOwner = kvp.Value.OwnerId == callerIdentity.IdentityId;
                // Visibility permissions logic
                switch(kvp.Value.OwnershipKind)
                {
                    // Public records are visible to every caller.
                    case Sandbox.Common.ObjectBuilders.MyStoredGridOwnershipKind.Public:
                        break;
                    // Faction records are visible to the owner and to members of the owner's
                    // faction; a non-owner with no shared faction skips the record, and so does
                    // any non-owner when the owner has no faction.
                    case Sandbox.Common.ObjectBuilders.MyStoredGridOwnershipKind.Faction:
                        if(!isOwner)
                        {
                            var faction = MySession.Static.Factions.GetPlayerFaction(kvp.Value.OwnerId);
                            if (faction == null || !faction.IsMember(callerIdentity.IdentityId))
                                continue;
                        }
                        break;
                    // Any other ownership kind is visible only to its owner.
                    default:
                        if (!isOwner)
                            continue;
                        break;
                }

                // Don't show grids that are about to be retrieved by another activator
                if (kvp.Value.InTransition)
                    continue;

                // Only records passing the filter and not marked InTransition are sent;
                // SavedGridDetails goes separately as StorageData so the client can rebuild the
                // pair.
                var item = new MyStoredGridsDataTuple()
                {
                    SessionData = kvp.Value,
                    StorageData = kvp.Value.SavedGridDetails,
                    Id = kvp.Key
                };
                storedGrids.Add(item);
            }
            // Sent only to the requesting endpoint.
            this.RaiseEvent(x => x.GetStoredGridsReply, storedGrids, new EndpointId(MyEventContext.Current.Sender.Value));
        }

        public void GetGridsInDesignatedArea(Action<List<MyGridStorageItemInfo>> clientCallback)
        {
            // The callback waits for GetGridsInDesignatedAreaReply; the raised event is the
            // parameterless server overload below.
            m_getNearbyGridsCallback = clientCallback;
            this.RaiseEvent(x => x.GetGridsInDesignatedArea);
        }

        [Event, Reliable, Client]
        private void GetGridsInDesignatedAreaReply(List<MyActiveGridsDataTuple> grids)
        {
            // Client side: maps each active-grid tuple to the info model, including EntityId so
            // the grid can later be stored by id.
            List<MyGridStorageItemInfo> reply = new List<MyGridStorageItemInfo>();
            foreach(var grid in grids)
            {
                MyGridStorageItemInfo item = new MyGridStorageItemInfo()
                {
                    BlockCount = grid.BlocksCount,
                    PcuCount = grid.PCU,
                    GridType = grid.GridType,
                    DisplayName = grid.DisplayName,
                    EntityId = grid.EntityId,
                    OwnerId = grid.OwnerId
                };
                reply.Add(item);
            }
            // Invokes the callback saved by GetGridsInDesignatedArea(Action).
            m_getNearbyGridsCallback?.InvokeIfNotNull(reply);
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity)]
        private void GetGridsInDesignatedArea()
        {
            // Sphere of 200 m around the terminal block's world position; only top-most entities
            // come back, so subgrids show up only through their group.
            BoundingSphereD sphere = new BoundingSphereD(Entity.PositionComp.WorldMatrix.Translation, SPHERE_QUERY_R);
            using (var entities = MyEntities.GetTopMostEntitiesInSphere(ref sphere).GetClearToken())
            {
                // Root ids already reported, so a mechanical group seen through several of its
                // grids yields one entry.
                HashSet<long> gridsFound = new HashSet<long>();
                List<MyActiveGridsDataTuple> gridsAround = new List<MyActiveGridsDataTuple>();

                foreach (var entity in entities.List)
                {
                    MyCubeGrid grid;
                    // Skipped: non-grid entities, projections and previews, and static grids.
                    if ((grid = entity as MyCubeGrid) == null || grid.IsPreview || grid.IsStatic)
                        continue;
                    
                    // The terminal's own grid and grids being closed are also excluded.
                    if (grid == (Entity as MyCubeBlock)?.CubeGrid || grid.MarkedForClose || grid.Closed)
                        continue;

                    // Identify mechanical groups
                    var root = GetMechanicalRootGrid(grid, out int blocksCount, out int PCU);

                    // A group is reported under its largest grid, whose id and totals stand for
                    // the whole construct.
                    if (gridsFound.Contains(root.EntityId))
                        continue;
                    gridsFound.Add(root.EntityId);
                    // A dynamic grid attached to a static root, such as a rotor on a station, is
                    // skipped as a whole.
                    if (root.IsStatic)
                        continue;

                    // Groups mechanically connected to the terminal's own grid are not offered.
                    if (root == (Entity as MyCubeBlock)?.CubeGrid)
                        continue;

                    MyActiveGridsDataTuple tuple = new MyActiveGridsDataTuple()
                    {
                        BlocksCount = blocksCount,
                        EntityId = root.EntityId,
                        PCU = PCU,
                        DisplayName = root.DisplayName,
                        GridType = root.GridSizeEnum
                    };

                    // if there is no owner, set it as ownerless
                    if (root.BigOwners.Count > 0)
                        tuple.OwnerId = root.BigOwners[0];

                    // Block and PCU counts are summed over the whole mechanical group, not only
                    // the root.
                    gridsAround.Add(tuple);
                }
                // Reply goes back only to the requesting endpoint.
                this.RaiseEvent(x => x.GetGridsInDesignatedAreaReply, gridsAround, new EndpointId(MyEventContext.Current.Sender.Value));
            }
        }

        [Event, Reliable, Client]
        private void ValidateRetrievalReply(Guid id, MyGridStorageRequestResult res, MySession.LimitResult limitResult, List<string> failedBlockLimits)
        {
            // Passes through the stored callback; the client only shows this, as the spawn path
            // checks again.
            m_validateRetrievalCallback?.InvokeIfNotNull(id, res, limitResult, failedBlockLimits);
        }

        /// <summary>
        /// Checks if exists enough grid capacity for the grid to be spawned. The client check is merely informative, the final check always happens upon spawning.
        /// </summary>
        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity)]
        private void ValidateRetrievalEndpoint(Guid id)
        {
            // Server side; the reply list always reaches the sender, except when the identity
            // cannot be resolved.
            if (!GetContext(out MyIdentity callerIdentity))
                return;

            // Unknown id answers NotificationRetrieveFail with Passed and an empty list, so the
            // client can tell it apart from a limit failure.
            if (!m_sessionComponent.GetStoredGridsData().TryGetValue(id, out var gridData))
            {
                this.RaiseEvent(x => x.ValidateRetrievalReply, id, MyGridStorageRequestResult.NotificationRetrieveFail, MySession.LimitResult.Passed, new List<string>(), new EndpointId(MyEventContext.Current.Sender.Value));
                return;
            }

            // Result is a flag set: several problems can be reported together.
            MyGridStorageRequestResult res = MyGridStorageRequestResult.None;

            // part of block limits, first check: PCU 
            if (MySession.Static.TotalPCU > 0)
                if (callerIdentity.BlockLimits.PCU < gridData.SavedGridDetails.PcuCount)
                    res |= MyGridStorageRequestResult.WorldPcuLimit;

            // if there is enough PCU left, check individual block limits
            Dictionary<string, int> limits = new Dictionary<string, int>();

            // The empty dictionary is filled by IsWithinWorldLimits with the block types that
            // exceed limits; a WorldPCU result maps to WorldPcuLimit and any other non-passing
            // result to BlockLimitReached.
            var limitResult = MySession.Static.IsWithinWorldLimits(gridData.SavedGridDetails.BlockLimits.Dictionary, limits, callerIdentity.IdentityId, gridData.SavedGridDetails.PcuCount, gridData.SavedGridDetails.BlockCount);
            if (limitResult == MySession.LimitResult.WorldPCU)
                res |= MyGridStorageRequestResult.WorldPcuLimit;
            else if (limitResult != MySession.LimitResult.Passed)
                res |= MyGridStorageRequestResult.BlockLimitReached;

            // Each entry becomes "name (count)", so a key Foo with value 3 reads "Foo (3)".
            List<string> blocksOverLimiting = limits.Select(x => string.Format("{0} ({1})", x.Key, x.Value)).ToList();

            this.RaiseEvent(x => x.ValidateRetrievalReply, id, res, limitResult, blocksOverLimiting, new EndpointId(MyEventContext.Current.Sender.Value));
        }

        [Event, Reliable, Client]
        void ValidateGridReply(long id, MyGridStorageRequestResult res)
        {
            // Delivers the storage check to the callback saved by ValidateGridToStore.
            m_validateStoreGridCallback?.InvokeIfNotNull(id, res);
        }

        /// <summary>
        /// Checks if the prospective grid meets all requisites to be stored.
        /// </summary>
        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity)]
        private void ValidateGridEndpoint(long id)
        {
            if (!GetContext(out MyIdentity callerIdentity))
                return;
            // A missing or non-grid entity becomes null, which ValidateGrid reports as
            // UnknownGridId.
            var grid = MyEntities.GetEntityById(id) as MyCubeGrid;
            MyGridStorageRequestResult res = ValidateGrid(grid, callerIdentity, m_sessionComponent);
            // For a missing grid the reply carries -1 instead of the requested id.
            this.RaiseEvent(x => x.ValidateGridReply, grid?.EntityId ?? -1, res, new EndpointId(MyEventContext.Current.Sender.Value));
        }

        [Event, Reliable, Client]
        private void SetOwnershipKindReply(Guid id, MyGridStorageRequestResult res)
        {
            // Delivers the result to the callback saved by SetOwnershipKind.
            m_setOwnershipKindCallback?.InvokeIfNotNull(id, res);
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity)]
        private void SetOwnershipKindEndpoint(Guid id, Sandbox.Common.ObjectBuilders.MyStoredGridOwnershipKind kind)
        {
            if (!GetContext(out MyIdentity callerIdentity))
                return;

            // Unknown ids return without any reply, so the client callback is not invoked.
            if (!m_sessionComponent.GetStoredGridsData().TryGetValue(id, out var record))
                return;

            // Only the record owner may change its visibility; others get NotAuthorized.
            if (record.OwnerId != callerIdentity.IdentityId)
            {
                this.RaiseEvent(x => x.SetOwnershipKindReply, id, MyGridStorageRequestResult.NotAuthorized, new EndpointId(MyEventContext.Current.Sender.Value));
                return;
            }

            // Old value is kept so the dirty broadcast below happens only on a real change.
            Sandbox.Common.ObjectBuilders.MyStoredGridOwnershipKind oldVal = record.OwnershipKind;
            record.OwnershipKind = kind;

            // The requester hears Success even when the kind did not change.
            this.RaiseEvent(x => x.SetOwnershipKindReply, id, MyGridStorageRequestResult.Success, new EndpointId(MyEventContext.Current.Sender.Value));

            // If ownership was actually changed, notify clients that the grid list went dirty.
            if (oldVal != record.OwnershipKind)
                this.RaiseEvent(x => x.NotifyClientGridDataDirtyExcept);
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity), Broadcast]
        private void DeleteGridReply(Guid id, MyGridStorageRequestResult res)
        {
            // Because this event is broadcast, every client's OnGridDeleted runs for each
            // deletion.
            OnGridDeleted?.InvokeIfNotNull(id, res);
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity)]
        private void DeleteGridEndpoint(Guid id)
        {
            if (!GetContext(out MyIdentity callerIdentity))
                return;

            // A non-owner is refused silently; when the id has no record the delete is still
            // attempted and DeleteGrid's result decides the reply.
            if (m_sessionComponent.GetStoredGridsData().TryGetValue(id, out var record) && record.OwnerId != callerIdentity.IdentityId)
                return;

            // True from DeleteGrid maps to Success, false to UnknownGridId.
            var result = m_sessionComponent.DeleteGrid(id) ? MyGridStorageRequestResult.Success : MyGridStorageRequestResult.UnknownGridId;
            this.RaiseEvent(x => x.DeleteGridReply, id, result);
        }

        [Event, Reliable, Client]
        private void GetAutoDeployStateReply(bool value)
        {
            // Delivers the switch state to the callback saved by GetAutoDeployState.
            m_getAutoDeployStateCallback?.InvokeIfNotNull(value);
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity)]
        private void GetAutoDeployStateEndpoint()
        {
            if (!GetContext(out MyIdentity callerIdentity))
                return;
            // The switch is stored per identity in the session component, not on this block.
            bool result = m_sessionComponent.GetAutoDeploySwitchState(callerIdentity.IdentityId);
            this.RaiseEvent(x => x.GetAutoDeployStateReply, result, new EndpointId(MyEventContext.Current.Sender.Value));
        }


        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity)]
        private void SetAutoDeploySwitchEndpoint(bool value)
        {
            if (!GetContext(out MyIdentity callerIdentity))
                return;
            // Fire-and-forget: no reply is raised.
            m_sessionComponent.SetAutoDeploySwitch(callerIdentity.IdentityId, value);
        }

        [Event, Reliable, Client]
        private void GetOrdersReply(List<MyGridRetrievalOrderData> res)
        {
            // translate to the model acessible to the PB API objects
            List<MyGridRetrievalOrder> apiOrders = new List<MyGridRetrievalOrder>();
            // RemainingTimeMs on the server record becomes CountdownMs in the API model.
            foreach (var order in res)
                apiOrders.Add(new MyGridRetrievalOrder() { DisplayName = order.DisplayName, CountdownMs = order.RemainingTimeMs, CreditsPaid = order.CreditsPaid });

            // Delivers the translated list to the callback saved by GetOrders.
            m_getOrdersCallback?.InvokeIfNotNull(apiOrders);
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity)]
        private void GetOrdersEndpoint()
        {
            if (!GetContext(out MyIdentity callerIdentity))
                return;
            List<MyGridRetrievalOrderData> res = new List<MyGridRetrievalOrderData>();
            // The session component fills the list with the caller's orders.
            m_sessionComponent.GetOrders(callerIdentity.IdentityId, res);
            this.RaiseEvent(x => x.GetOrdersReply, res, new EndpointId(MyEventContext.Current.Sender.Value));
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity)]
        private void CancelCurrentClientOrderEndpoint()
        {
            if (!GetContext(out MyIdentity callerIdentity))
                return;
            // Both broadcasts fire only when an order was actually removed; otherwise nothing is
            // sent.
            if (m_sessionComponent.RemoveOrder(callerIdentity.IdentityId))
            {
                NotifyOrderDataDirty();
                this.RaiseEvent(x => x.NotifyClientGridDataDirty);
            }
        }

        [Event, Reliable, Client]
        private void ConfirmDeployFailureReply(long originalTerminalEntityId)
        {
            // Carries the entity id of the terminal where the order was placed.
            m_deployCommandFailureCallback?.InvokeIfNotNull(originalTerminalEntityId);
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity)]
        private void ConfirmDeployEndpoint()
        {
            if (!GetContext(out MyIdentity callerIdentity))
                return;
            // Deployment needs an order that is not already in progress and whose countdown has
            // reached zero or below; otherwise the request is ignored without reply.
            var currentOrder = m_sessionComponent.GetCurrentOrder(callerIdentity.IdentityId);
            if (currentOrder != null && !currentOrder.InProgress && currentOrder.CountdownMs <= 0) // Process the deployment request (deploy it) unless it is unavailable for any reason
            {
                // always allow it for the terminal associated with the grid request regardless of terminal state.
                if (currentOrder.CallerEntityId == Entity.EntityId)
                {
                    // Order clients are told to refresh only when the session component confirms
                    // the deployment.
                    if (m_sessionComponent.ConfirmDeploy(currentOrder, callerIdentity.IdentityId))
                        NotifyOrderDataDirty();
                }
                // otherwise someone else is trying to trigger a spawn.
                else if (currentOrder.CallerEntityId != Entity.EntityId)
                {
                    // The id tells the client which terminal must be used to deploy this order.
                    this.RaiseEvent(x => x.ConfirmDeployFailureReply, currentOrder.CallerEntityId, new EndpointId(MyEventContext.Current.Sender.Value));
                }
            }
        }

        [Event, Reliable, Client]
        private void ExpediteCurrentClientOrderReply(bool success, bool insufficientFunds)
        {
            // Delivers failure details to the callback saved by ExpediteCurrentClientOrder.
            m_expediteCallback?.InvokeIfNotNull(success, insufficientFunds);
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity)]
        private void ExpediteCurrentClientOrderEndpoint()
        {
            if (!GetContext(out MyIdentity callerIdentity))
                return;
            // With no current order nothing happens and no reply is sent.
            var order = m_sessionComponent.GetCurrentOrder(callerIdentity.IdentityId);
            if(order != null)
            {
                // A caller without a bank account gets (false, false): failed, but not for lack of
                // funds.
                if(!MyBankingSystem.Static.TryGetAccountInfo(callerIdentity.IdentityId, out var info))
                {
                    MyLog.Default.WriteToLogAndAssert("Expedite - Player does not have account.");
                    this.RaiseEvent(x => x.ExpediteCurrentClientOrderReply, false, false, new EndpointId(MyEventContext.Current.Sender.Value));
                    return;
                }

                // Only the first expedite of an order is charged; an order with credits already
                // paid is left unchanged and no reply is sent.
                if (order.CreditsPaid == 0) // No one has paid for this expedite so far.
                {
                    var expeditePrice = GetExpeditePrice(order);
                    // Insufficient balance answers (false, true) and leaves the order untouched.
                    if (expeditePrice > info.Balance)
                    {
                        this.RaiseEvent(x => x.ExpediteCurrentClientOrderReply, false, true, new EndpointId(MyEventContext.Current.Sender.Value));
                        return;
                    }
                    MyBankingSystem.ChangeBalance(callerIdentity.IdentityId, -expeditePrice);
                    // Stored so the order records how much was paid.
                    order.CreditsPaid += expeditePrice;  // it's registered who we owe.

                    // Example: 60000 ms left with an expedite factor of 0.5 leaves 30000 ms.
                    order.CountdownMs = (long)(order.CountdownMs * MySession.Static.Settings.GridStorageExpediteFactor);
                    // A successful expedite sends no direct reply; clients learn of it through the
                    // order-dirty broadcast.
                    NotifyOrderDataDirty();
                }
            }
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity), Broadcast]
        private void NotifyClientOrderDataDirty()
        {
            // Broadcast handler that relays to OnOrderDataDirty on every client.
            OnOrderDataDirty?.InvokeIfNotNull();
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity), BroadcastExcept]
        private void NotifyClientGridDataDirtyExcept()
        {
            // Same handler as NotifyClientGridDataDirty but raised with BroadcastExcept; used
            // after an ownership kind change.
            OnGridDataDirty?.InvokeIfNotNull();
        }

        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity), Broadcast]
        private void NotifyClientGridDataDirty() 
        {
            // Broadcast handler that relays to OnGridDataDirty on every client.
            OnGridDataDirty?.InvokeIfNotNull();
        }

        [Event, Reliable, Client]
        private void StorageRequestFinishedCallbackClient()
        {
            // Success path: releases the client request gate without calling either request
            // callback.
            m_clientRequestInProgress = false;
        }
        [Event, Reliable, Client]
        private void DepositRequestCallbackClient(MyGridStorageRequestResult res)
        {
            // Failure path for deposits: releases the gate and passes the result on.
            m_clientRequestInProgress = false;
            DepositRequestCallback?.InvokeIfNotNull(res);
        }

        [Event, Reliable, Client]
        private void RetrieveRequestCallbackClient(MyGridStorageRequestResult res)
        {
            // Used for retrieval failures and for the Success of a queued delayed retrieval.
            m_clientRequestInProgress = false;
            RetrievalRequestCallback?.InvokeIfNotNull(res);
        }

        /// <summary>
        /// Endpoint for depositing grids.
        /// (Should only be called by clients)
        /// </summary>
        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity)]
        private void StoreGridTrusted(long entityId)
        {
            // Server side; the grid is looked up before the caller's identity.
            MyCubeGrid grid = MyEntities.GetEntityById(entityId) as MyCubeGrid;
            if (grid == null)
            {
                MyDebug.FailRelease($"Grid with id {entityId} was not found");
                return;
            }
            if (!GetContext(out MyIdentity callerIdentity))
                return;

            // A construct whose physical group contains grids of another construct is refused
            // without any reply.
            if (!AllGridsAreSameConstruct(grid))
                return;

            // When stored grids may not keep inventory, every inventory in the mechanical group is
            // emptied into the world before storing.
            if(!MySession.Static.Settings.GridStorageAllowsInventory) // Delete all items inside all blocks
            {
                // A set, so a block seen through several inventory lists is processed once.
                HashSet<MyCubeBlock> inventories = new HashSet<MyCubeBlock>();
                foreach (var subgrid in MyCubeGridGroups.Static.Mechanical.GetGroupNodes(grid))
                    foreach(var block in subgrid.Inventories)
                    {
                        if(block.HasInventory)
                            inventories.Add(block);
                    }

                DropInventories(inventories);
            }

            // The session component does the actual storing; it receives this component as proxy
            // and the sender's endpoint so the result can be routed back.
            m_sessionComponent.StoreGrid(grid, this, callerIdentity.IdentityId, MyEventContext.Current.Sender.Value);
        }

        private void DropInventories(HashSet<MyCubeBlock> inventoryBlocks)
        {
            // Large-size loot bag definition; when missing or disabled, items fall back to
            // floating objects.
            var lootBagDefinition = MyDefinitionManager.Static.GetLootBagDefinition(MyCubeSize.Large);
            // Created on first use and shared by every block, so all items gathered end up in one
            // bag.
            MyInventory cacheInventory = null;

            foreach (var block in inventoryBlocks)
            {
                for (int i = 0; i < block.InventoryCount; i++)
                {
                    var inventory = block.GetInventory(i);
                    // Null and empty inventories are skipped.
                    if (inventory is null || inventory.Empty())
                        continue;

                    // Blocks with an inventory spawn component drop their own container, and a new
                    // empty inventory with the same volume, mass and flags is attached in its
                    // place; the items below are not touched for such blocks.
                    if (block.Components.TryGet<MyEntityInventorySpawnComponent>(out var inventorySpawnComponent))
                    {
                        inventorySpawnComponent.SpawnInventoryContainer(true);
                        var spawnedInventory = new MyInventory(inventory.MaxVolume, inventory.MaxMass, Vector3.One, inventory.GetFlags());
                        block.Components.Add<MyInventoryBase>(spawnedInventory);
                        continue;
                    }

                    // Nothing to move, so the inventory is just cleared.
                    if (inventory.ItemCount == 0)
                    {
                        inventory.Clear(false);
                        continue;
                    }

                    foreach (var item in inventory.GetItems())
                    {
                        // With temporary containers enabled and an enabled loot bag definition,
                        // items are pooled in the cache; otherwise each spawns as a floating
                        // object in the block's bounding box.
                        if (MySession.Static.Settings.TemporaryContainers && lootBagDefinition != null && lootBagDefinition.Enabled)
                        {
                            if (cacheInventory is null)
                            {
                                // Capacity of MyFixedPoint.MaxValue lets every pooled item fit.
                                cacheInventory = new MyInventory(MyFixedPoint.MaxValue, MyFixedPoint.MaxValue, Vector3.One, MyInventoryFlags.CanReceive | MyInventoryFlags.CanSend);
                            }
                            cacheInventory.Add(item, item.Amount);
                            continue;
                        }

                        MyFloatingObjects.EnqueueInventoryItemSpawn(item, block.PositionComp.WorldAABB, Vector3.Zero);
                    }

                    // Emptied after its items have been moved or queued.
                    inventory.Clear(true);
                }
            }

            // One bag is spawned for all pooled items, at the world matrix of the first block in
            // the set's enumeration order.
            if (inventoryBlocks.Count > 0 && (cacheInventory?.ItemCount ?? 0) > 0)
            {
                SpawnLootBag(cacheInventory, lootBagDefinition, inventoryBlocks.ElementAt(0).WorldMatrix);
            }
        }

        private void SpawnLootBag(MyInventory inventory, MyLootBagDefinition definition, MatrixD worldMatrix)
        {
            // Creation is queued through MyFloatingObjects and runs later, not inside this call.
            MyFloatingObjects.EnqueueCargoContainerBagSpawn(() =>
            {
                var cargoContainerBag = MyEntities.CreateFromComponentContainerDefinitionAndAdd(definition.ContainerDefinition) as MyCargoContainerInventoryBagEntity;

                // If the bag entity cannot be created, the callback returns and the pooled
                // inventory is not attached anywhere.
                if (cargoContainerBag is null)
                    return;

                cargoContainerBag.Components.Add<MyInventoryBase>(inventory);

                inventory.SetFlags(MyInventoryFlags.CanReceive | MyInventoryFlags.CanSend);

                // The bag accepts no new items and is removed once emptied.
                inventory.CanPutItems = false;
                inventory.RemoveEntityOnEmpty = true;

                double volume = (double)inventory.CurrentVolume;
                // Max volume is rounded up to five decimals so it just fits the contents:
                // 0.1234561 becomes 0.12346.
                double calculatedVolume = Math.Ceiling(volume * 100000) / 100000;
                inventory.MaxVolume = 
                    (MyFixedPoint)calculatedVolume;

                cargoContainerBag.PositionComp.SetWorldMatrix(
                    worldMatrix,
                    null,
                    false);

                cargoContainerBag.Integrity = definition.Health;
                // Velocities are zeroed so the bag stays where it spawned.
                cargoContainerBag.Physics.LinearVelocity = Vector3.Zero;
                cargoContainerBag.Physics.AngularVelocity = Vector3.Zero;

                cargoContainerBag.OnAddedToScene(null);
            });
        }

        /// <summary>
        /// Spawns a grid from the grid storage.
        /// </summary>
        /// <param name="id">The requested grid storage record index</param>
        /// <param name="delayed">Will defer grid spawning according to server settings.</param>
        [Event, Reliable, Server(ValidationType.Ownership | ValidationType.Identity)]
        private void RetrieveGridTrusted(Guid id, bool delayed)
        {
            // Server side; the immediate path replies only through the session component's finish
            // call.
            if (!GetContext(out MyIdentity callerIdentity))
                return;

            // Unknown ids answer UnknownGridId to the sender.
            if(!m_sessionComponent.GetStoredGridsData().TryGetValue(id, out var record))
            {
                this.RaiseEvent(x => x.RetrieveRequestCallbackClient, MyGridStorageRequestResult.UnknownGridId, new EndpointId(MyEventContext.Current.Sender.Value));
                return;
            }
            
            // Delayed retrieval only applies when the world sets a retrieval time multiplier above
            // zero; otherwise the grid spawns immediately.
            if(delayed && MySession.Static.Settings.GridStorageRetrievalTimeMultiplier > 0)
            {
                // Refused when the queue already holds the limit: with a limit of 3, a queue of 3
                // is rejected and a queue of 2 accepted.
                if (m_sessionComponent.GetCurrentClientQueueLength(callerIdentity.IdentityId) > MySession.Static.Settings.GridStorageQueueLimit - 1)
                {
                    MyLog.Default.WriteToLogAndAssert($"Queue limit ({MySession.Static.Settings.GridStorageQueueLimit}) violation. UI/caller is not supposed to allow this.");
                    this.RaiseEvent(x => x.RetrieveRequestCallbackClient, MyGridStorageRequestResult.NotificationRetrieveFail, new EndpointId(MyEventContext.Current.Sender.Value));
                    return;
                }
                // The order records this terminal's entity id, which ConfirmDeployEndpoint later
                // matches against.
                m_sessionComponent.EnqueueOrder(callerIdentity.IdentityId, id, Entity.EntityId);  // enqueue work (async process)
                NotifyOrderDataDirty();  // update orders
                this.RaiseEvent(x => x.NotifyClientGridDataDirty);  // update orders
                // Success here means queued, not spawned.
                this.RaiseEvent(x => x.RetrieveRequestCallbackClient, MyGridStorageRequestResult.Success, new EndpointId(MyEventContext.Current.Sender.Value));
                return;
            }

            // if precision is on, spawn on pivot.
            Vector3D? pivot = null;
            // Without precision mode the pivot stays null and the session component picks the
            // position.
            if (m_precisionMode)
                pivot = GetPivotWorld();

            // The session component spawns the grid and reports back to the sender's endpoint.
            m_sessionComponent.RetrieveGrid(id, this, callerIdentity.IdentityId, pivot, MyEventContext.Current.Sender.Value);
        }

        private Vector3D GetPivotWorld()
        {
            // Integer steps widened to doubles before scaling.
            Vector3D pivotPosition = m_pivotPosition.Value;
            pivotPosition.Z *= -1; // don't really know why. Render/Math inconsistency suspected.
            // Example with a 2.5 m step and pivot (0, 0, 2): local (0, 0, -5) is 5 m along the
            // block's Forward, since VRageMath's Forward is -Z, then lowered along Up by 2.5 *
            // (0.5 - 0.05) = 1.125 m.
            return Vector3D.Transform(pivotPosition * m_pivotStepScale, Entity.PositionComp.WorldMatrix) - Entity.PositionComp.WorldMatrix.Up * m_pivotStepScale * (.5 - (double)MARKER_FLOOR_OFFSET); // Follow same offset as in marker rendering
        }
#endregion

#region Helpers
        private bool GetContext(out MyIdentity identity)
        {
            // Maps the event sender's endpoint to an identity id, then to the identity itself.
            long callerId = MySession.Static.Players.TryGetIdentityId(MyEventContext.Current.Sender.Value);
            identity = MySession.Static.Players.TryGetIdentity(callerId);
            MyMultiplayerServerBase server = MyMultiplayer.Static as MyMultiplayerServerBase;
            // Unknown senders are reported to the server's validation and every endpoint then
            // returns without replying.
            if (identity == null)
            {
                server?.ValidationFailed(MyEventContext.Current.Sender.Value);
                return false;
            }
            return true;
        }

        /// <summary>
        /// If the grid complies with all grid storage system requisites
        /// </summary>
        /// <param name="grid">The grid checked</param>
        /// <param name="callerIdentity">The identity that initiated the check</param>
        /// <param name="sessionComponent">The session component holding the stored grids</param>
        /// <returns></returns>
        private static MyGridStorageRequestResult ValidateGrid(MyCubeGrid grid, MyIdentity callerIdentity, MyGridsStorageSessionComponent sessionComponent)
        {
            // Flags are combined, so one check can report several problems; a null grid is the
            // only early exit.
            MyGridStorageRequestResult res = MyGridStorageRequestResult.None;
            if (grid == null)
                return MyGridStorageRequestResult.UnknownGridId;
            if (grid.IsStatic)
                res |= MyGridStorageRequestResult.IsStationary;
            // Construct and limit checks cover the whole linked structure, not just the passed
            // grid.
            if (!AllGridsAreSameConstruct(grid))
                res |= MyGridStorageRequestResult.SplitConstruct;
            if (!BlocksAreWithinLimits(grid, callerIdentity))
                res |= MyGridStorageRequestResult.IdentityPcuLimit;
            // The caller must be among the grid's big owners.
            if (!grid.BigOwners.Contains(callerIdentity.IdentityId))
                res |= MyGridStorageRequestResult.NotAuthorized;
            // Refused when the caller already holds GridStorageMaxPerPlayer grids or more.
            if (sessionComponent.GetPlayerGridsCount(callerIdentity.IdentityId) >= MySession.Static.Settings.GridStorageMaxPerPlayer)
                res |= MyGridStorageRequestResult.StorageOutOfSlots;

            // The inventory check runs only when every other check passed and inventories are not
            // allowed, and its result replaces rather than adds to the flags.
            if (res == MyGridStorageRequestResult.None && !MySession.Static.Settings.GridStorageAllowsInventory)
                if (!LinkedGridsInventoriesAreEmpty(grid))
                    res = MyGridStorageRequestResult.NotificationInventoryIsNotEmpty;
            return res;
        }

        /// <summary>
        /// Checks whether the PCU/block count are sufficient for the grid
        /// </summary>
        /// <returns>Whether the PCU+GridBlockCount all the grids of the mechanically locked structure mets the identity limits after grid removal</returns>
        private static bool BlocksAreWithinLimits(MyCubeGrid grid, MyIdentity identity)
        {
            // Filled by GetMechanicalRootGrid with totals summed over the whole mechanical group.
            int blocksAbove = 0;
            int pcuAbove = 0;
            GetMechanicalRootGrid(grid, out blocksAbove, out pcuAbove);
            // Passes when the world has no PCU limit, or when the identity's max PCU is strictly
            // greater than the group's PCU: 1000 max against a group of 1000 fails.
            return MySession.Static.TotalPCU == 0 || MyBlockLimits.GetMaxPCU(identity) > pcuAbove;
        }

        /// <summary>
        /// Checks if all mechanically connected grids belong to the same construct (all other grids also belong to the same construct). Note: Only mechanical connections are linked
        /// </summary>
        private static bool AllGridsAreSameConstruct(MyCubeGrid grid)
        {
            MyGroups<MyCubeGrid, MyGridPhysicalGroupData>.Group constructGrids;
            // The physical group also holds grids joined by links that do not form one mechanical
            // structure.
            constructGrids = MyCubeGridGroups.Static.Physical.GetGroup(grid);
            if (constructGrids != null)
            {
                HashSet<MyGroups<MyCubeGrid, MyGridPhysicalGroupData>.Node> entityNodes;
                entityNodes = constructGrids.Nodes;
                // Returns false as soon as any grid of the group is not the same construct as the
                // given grid; a grid with no physical group passes.
                foreach (var entityNode in entityNodes)
                {
                    var gridNodes = entityNode.Group.Nodes;
                    foreach (var g in gridNodes)
                    {
                        var entity = g.NodeData;
                        MyCubeGrid cubeGrid;
                        if ((cubeGrid = entity as MyCubeGrid) != null)
                        {
                            // mechanical groups are included in physical groups, unless there is a sorter block.
                            if (!cubeGrid.IsSameConstructAs(grid))
                                return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks quantities of items inside all inventories of all linked grids (to assure that there is no loss of cargo by overwriting blocks which contain inventories)
        /// </summary>
        /// <returns></returns>
        private static bool LinkedGridsInventoriesAreEmpty(MyCubeGrid grid)
        {
            // Only the mechanical group is checked, matching the group that DropInventories
            // empties.
            foreach (var g in MyCubeGridGroups.Static.Mechanical.GetGroupNodes(grid))
                foreach (var block in g.Inventories)
                {
                    if (block.HasInventory)
                        for (int i = 0; i < block.InventoryCount; i++)
                        {
                            var inventory = block.GetInventory(i);
                            // Any non-empty inventory stops the scan and fails the check.
                            if (inventory != null && !inventory.Empty())
                                return false;
                        }
                }
            return true;
        }

        private static MyCubeGrid GetMechanicalRootGrid(MyCubeGrid grid, out int blockCount, out int pcu)
        {
            // Totals start at zero and add up every node of the mechanical group.
            blockCount = default;
            pcu = default;
            MyCubeGrid o = default;
            foreach (var g in MyCubeGridGroups.Static.Mechanical.GetGroupNodes(grid))
            {
                pcu += g.BlocksPCU;
                blockCount += g.BlocksCount;
                // The root is the grid with the most cube blocks; on a tie the first one met is
                // kept; with no nodes the result is null.
                if (o == null || g.CubeBlocks.Count > o.CubeBlocks.Count)
                    o = g;
            }
            return o;
        }

#endregion

        #region Interface Methods

        public bool IsOperational()
        {
            // Functional blocks report their working state; any other entity counts as
            // operational.
            if(Entity is MyFunctionalBlock fb)
            {
                return fb.IsWorking;
            }
            return true;
        }

        /// <summary>
        /// Gets the suggested grid spawning position from this proxy.
        /// </summary>
        /// <returns></returns>
        public Vector3D? GetSuggestedSpawnPosition()
        {
            // Same pivot that RetrieveGridTrusted uses; null lets the caller choose a position.
            if (m_precisionMode)
            {
                return GetPivotWorld();
            }

            return null;
        }

        /// <summary>
        /// Gets a list containing all grids stored
        /// </summary>
        /// <param name="clientCallback"></param>
        public void GetStoredGrids(Action<List<MyGridStorageItemInfo>> clientCallback)
        {
            // The stored list arrives later through GetStoredGridsReply.
            m_getStoredGridsCallback = clientCallback;
            this.RaiseEvent(x => x.GetStoredGridsEndpoint);
        }

        /// <summary>
        /// Checks if the retrieval operation is ok with complete world limits (PCU, block limits) and netowork sync distance. Client prechecks are merely informative, the final check always happens upon spawning.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="resultCallback"></param>
        public void ValidateRetrieval(Guid id, Action<Guid, MyGridStorageRequestResult, MySession.LimitResult, List<string>> resultCallback)
        {
            // The answer arrives through ValidateRetrievalReply with the flags, limit result and
            // over-limit block list.
            m_validateRetrievalCallback = resultCallback;
            this.RaiseEvent(x => x.ValidateRetrievalEndpoint, id);
        }

        /// <summary>
        /// Checks if a grid complies with all global storage rules. (Note: This server-side check doesn't affect immediate client function.)
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="resultCallback"></param>
        public void ValidateGridToStore(long entityId, Action<long, MyGridStorageRequestResult> resultCallback)
        {
            // The answer arrives through ValidateGridReply; a missing grid comes back with id -1.
            m_validateStoreGridCallback = resultCallback;
            this.RaiseEvent(x => x.ValidateGridEndpoint, entityId);
        }

        /// <summary>
        /// Sets the ownership kind of a given grid storage record, and notifies clients that the data is dirty
        /// </summary>
        /// <param name="id"></param>
        /// <param name="kind"></param>
        /// <param name="resultCallback"></param>
        public void SetOwnershipKind(Guid id, Sandbox.Common.ObjectBuilders.MyStoredGridOwnershipKind kind, Action<Guid, MyGridStorageRequestResult> resultCallback)
        {
            // Answered through SetOwnershipKindReply, except for unknown ids, which get no answer.
            m_setOwnershipKindCallback = resultCallback;
            this.RaiseEvent(x => x.SetOwnershipKindEndpoint, id, kind);
        }

        public void DeleteGrid(Guid id)
        {
            // No callback is saved here; the result reaches clients through the broadcast
            // OnGridDeleted.
            this.RaiseEvent(x => x.DeleteGridEndpoint, id);
        }

        /// <summary>
        /// Gets the state of the auto-deploy switch, a flag that gets toggled automatically when a grid timer request is expedited. The intention is to avoid rendering the API state on
        /// the clients, which might de-sync easily.
        /// </summary>
        /// <param name="resultCallback"></param>
        public void GetAutoDeployState(Action<bool> resultCallback)
        {
            // The value is answered per identity through GetAutoDeployStateReply.
            m_getAutoDeployStateCallback = resultCallback;
            this.RaiseEvent(x => x.GetAutoDeployStateEndpoint);
        }

        public void SetAutoDeploySwitch(bool value)
        {
            // No reply is sent for this request.
            this.RaiseEvent(x => x.SetAutoDeploySwitchEndpoint, value);
        }

        public void GetOrders(Action<List<MyGridRetrievalOrder> > resultCallback)
        {
            // The orders arrive translated to the API model through GetOrdersReply.
            m_getOrdersCallback = resultCallback;
            this.RaiseEvent(x => x.GetOrdersEndpoint);
        }

        public void CancelCurrentClientOrder()
        {
            // Throws on a dedicated server, which has no local caller to act for.
            if (Sync.IsDedicated)
                throw new InvalidOperationException("Client-side method");
            this.RaiseEvent(x => x.CancelCurrentClientOrderEndpoint);
        }

        public void ConfirmDeploy(Action<long> failureCallback)
        {
            if (Sync.IsDedicated)
                throw new InvalidOperationException("Client-side method");
            // Only the failure path calls back; success is signalled by the order-dirty broadcast.
            m_deployCommandFailureCallback = failureCallback;
            this.RaiseEvent(x => x.ConfirmDeployEndpoint);
        }

        /// <summary>
        /// Performs an action for expediting this order, off balance from the client committing the action.
        /// </summary>
        /// <param name="resultCallback"></param>
        public void ExpediteCurrentClientOrder(Action<bool, bool> resultCallback)
        {
            if (Sync.IsDedicated)
                throw new InvalidOperationException("Client-side method");
            // Called back only on failure; a successful expedite is seen through OnOrderDataDirty.
            m_expediteCallback = resultCallback;
            this.RaiseEvent(x => x.ExpediteCurrentClientOrderEndpoint);
        }

        public long GetExpeditePrice(MyGridRetrievalOrder order)
        {
            // A countdown of exactly zero costs nothing.
            if (order.CountdownMs == 0) // if there's no delay, we wouldn't be charged.
                return 0;
            // Seconds left times cost per second, truncated: 45000 ms at 2 per second is 90, and
            // 1500 ms at 1 per second is 1.
            return (long)(order.CountdownMs / 1000f * MySession.Static.Settings.GridStorageExpediteCostPerSecond);
        }

        public MatrixD GetWorldMatrix()
        {
            // Exposes the block's world matrix through the proxy interface.
            return Entity.PositionComp.WorldMatrix;
        }
        #endregion


        #region Client-interface functions
        public void TryStoreGridClient(long entityId)
        {
            // While a store or retrieve request awaits its reply, new ones are dropped; the gate
            // is released by any of the three reply events.
            if (!m_clientRequestInProgress)
            {
                // The request is sent only from a working functional block; other entities never
                // send it.
                if(Entity is MyFunctionalBlock fb)
                {
                    if (fb.IsWorking)
                    {
                        m_clientRequestInProgress = true;
                        this.RaiseEvent(x => x.StoreGridTrusted, entityId);
                    }
                }
            }
        }

        public void TryRetrieveGrid(Guid id, bool delayed)
        {
            // Same gate and working-block rule as TryStoreGridClient.
            if (!m_clientRequestInProgress)
            {
                if (Entity is MyFunctionalBlock fb)
                {
                    if (fb.IsWorking)
                    {
                        m_clientRequestInProgress = true;
                        this.RaiseEvent(x => x.RetrieveGridTrusted, id, delayed);
                    }
                }
            }
        }

        public void NotifyOrderDataDirty()
        {
            // Tells every client that the retrieval order list changed.
            this.RaiseEvent(x => x.NotifyClientOrderDataDirty);
        }

        /// <summary>
        /// Enpoint for manipulating the storage feature
        /// </summary>
        public void OnGridStorageDepositRequestFinished(MyGridStorageRequestResult res, ulong? callerEndpointId)
        {
            // Any successful deposit makes all clients refresh their stored-grid list.
            if (res == MyGridStorageRequestResult.Success)
            {
                this.RaiseEvent(x => x.NotifyClientGridDataDirty);
            }
            // With no caller endpoint no client is answered individually; success only releases
            // the gate, failure passes the result on.
            if (callerEndpointId.HasValue)
            { 
                if(res == MyGridStorageRequestResult.Success)
                    this.RaiseEvent(x => x.StorageRequestFinishedCallbackClient, new EndpointId(callerEndpointId.Value));
                else
                    this.RaiseEvent(x => x.DepositRequestCallbackClient, res, new EndpointId(callerEndpointId.Value));
            }
        }

        public void OnGridStorageRetrievalRequestFinished(MyGridStorageRequestResult res, ulong? callerEndpointId)
        {
            // Same routing as OnGridStorageDepositRequestFinished, with failures going to
            // RetrievalRequestCallback on the caller.
            if (res == MyGridStorageRequestResult.Success)
            {
                this.RaiseEvent(x => x.NotifyClientGridDataDirty);
            }
            if (callerEndpointId.HasValue)
            {
                if (res == MyGridStorageRequestResult.Success)
                    this.RaiseEvent(x => x.StorageRequestFinishedCallbackClient, new EndpointId(callerEndpointId.Value));
                else
                    this.RaiseEvent(x => x.RetrieveRequestCallbackClient, res, new EndpointId(callerEndpointId.Value));
            }
        }



        /// <summary>
        /// Clears up all callbacks..
        /// </summary>
        public void ClearCallbacks()  // At the end, the callbacks need to be disposed.
        {
            // Resets the nine private reply callbacks; the public callback properties are left as
            // they are.
            m_expediteCallback = default;
            m_deployCommandFailureCallback = default;
            m_getAutoDeployStateCallback = default;
            m_getNearbyGridsCallback = default;
            m_getOrdersCallback = default;
            m_getStoredGridsCallback = default;
            m_setOwnershipKindCallback = default;
            m_validateRetrievalCallback = default;
            m_validateStoreGridCallback = default;
        }

        #endregion
    }
}
