/*
 * Drives a block's maintenance panel cover from a synchronized door status. The server changes the
 * status on a toggle request, and every change is handed to the cover subpart's render component,
 * which animates the cover. While the cover moves, the matrix of the matching "maintenance" use
 * object is moved with it, so the interaction spot follows the cover. Render callbacks (position
 * reached, parented, rotation changed) only set flags and request entity updates. The update-once
 * callback then applies saved state, advances Opening/Closing to Open/Closed, and captures or
 * restores the use object's open and closed matrices.
 */
using System;
using System.Linq;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Utils;
using Sandbox.Game.Components;
using Sandbox.Game.Entities;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Multiplayer;
using Sandbox.RenderDirect.ActorComponents;
using SpaceEngineers.Game.Entities.UseObjects;
using SpaceEngineers.Game.EntityComponents.Renders;
using static SpaceEngineers.Game.EntityComponents.Renders.MyRenderComponentMaintenancePanel;
using VRage.Game.Entity;
using VRage.Network;
using VRage.Sync;
using Sandbox.ModAPI.Ingame;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Components.Interfaces;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.Utils;
using VRageMath;
using VRageRender.Import;
using Sandbox.Game.Gui;
using Sandbox.Graphics.GUI;
using VRage;
using Sandbox.Engine.Multiplayer;


namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyComponentType(typeof(MyMaintenancePanelComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_MaintenancePanelComponent), true)]
    public class MyMaintenancePanelComponent : MyEventProxyEntityComponent, IMySubtypedComponent
    {

        /// <summary>
        /// Written only by the server and received by clients; during initialization it is set with
        /// SetLocalValue so the value is not sent.
        /// </summary>
        protected readonly Sync<DoorStatus, SyncDirection.FromServer> m_status;
        /// <summary>
        /// Detector name that marks the use object entries this component may move; entries with
        /// any other detector name are ignored by every loop below.
        /// </summary>
        private const string MAINTENANCE_DETECTOR_NAME = "maintenance";
        private MyMaintenancePanelComponentDefinition m_componentDefinition;
        /// <summary>
        /// Held from Deserialize until the first update callback where Entity is set; it is cleared
        /// as soon as it has been applied.
        /// </summary>
        private MyObjectBuilder_MaintenancePanelComponent m_builderToInitFrom;
        /// <summary>
        /// Set by the render when a cover animation finishes; read and then cleared within one
        /// update pass.
        /// </summary>
        private bool m_positionReached = false;
        private bool m_updateDoorStatus = false;
        /// <summary>
        /// Asks the next update to jump the cover straight to the pose of the current status
        /// without animating; it is kept until a subpart exists.
        /// </summary>
        private bool m_updateDoorStatusInstant = false;
        private MyEntitySubpart m_subpart = null;
        /// <summary>
        /// Number of maintenance detectors on the block. When it is exactly 1, that detector is
        /// used even if its dummy name differs from the definition's DetectorName.
        /// </summary>
        private int m_maintenanceUseComponents = 0;
        /// <summary>
        /// Detector matrix recorded at the first transform callback, before any movement is
        /// applied; later Closed updates restore it.
        /// </summary>
        private Matrix? m_useobjectClosedState;
        /// <summary>
        /// Detector matrix recorded once the cover first settles Open after moving; later Open
        /// updates restore it.
        /// </summary>
        private Matrix? m_useobjectOpenState;
        /// <summary>
        /// Becomes true once a transform callback has moved the detector, so an open matrix is
        /// captured only after real movement.
        /// </summary>
        private bool m_useobjectMoved = false;
        /// <summary>
        /// The definition's open direction expressed in block space, computed on the first
        /// translation callback and reused after that.
        /// </summary>
        private Vector3? m_openDirInBlockSpace = null;
        private MyUseObjectsComponent m_useObjectsComponent;

        public override string ComponentTypeDebugString
        {
            get { return "MyMaintenancePanelComponent"; }
        }

        public MyMaintenancePanelComponentDefinition ComponentDefinition { get { return m_componentDefinition; } }

        public MyEntitySubpart Subpart
        {
            get
            {
                return m_subpart;
            }
        }

        public DoorStatus Status
        {
            get
            {
                return m_status;
            }
        }

        /// <summary>
        /// Falls back to MyStringHash.NullOrEmpty while no definition has been assigned.
        /// </summary>
        public MyStringHash SubType { get { return m_componentDefinition?.Id.SubtypeId ?? MyStringHash.NullOrEmpty; } }

        /// <summary>
        /// Installs the subpart factory and swaps in the maintenance panel render when the entity's
        /// render is of another type. It also hooks model refresh and the once-before-frame
        /// callback, and starts the status at Closed.
        /// </summary>
        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();
            MyEntity entity;
            if ((entity = (Entity as MyEntity)) != null)
            {
                entity.InstantiateSubpartOverrideFunc = InstantiateSubpart;
                if (!(entity.Render is MyRenderComponentMaintenancePanel))
                {
                    // The render component is replaced, so texture changes are read first and
                    // copied onto the new one.
                    var textures = entity.Render.TextureChanges;
                    entity.Render = new MyRenderComponentMaintenancePanel();
                    entity.Render.TextureChanges = textures;
                    var block = entity as MyCubeBlock;
                    if (block != null)
                        block.InitSkinUpdateHandled = true;
                }
                entity.OnModelRefresh += MyMaintenancePanelComponent_OnModelRefresh;
                entity.OnUpdateOnceBeforeNextFrame += OnUpdateOnceBeforeNextFrame;
                entity.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
            }
            // The value is set before the handler is attached, so this initial Closed does not
            // call UpdateDoorStatus.
            m_status.SetLocalValue(DoorStatus.Closed);
            m_status.ValueChanged += Status_ValueChanged;
        }

        void Status_ValueChanged(SyncBase obj)
        {
            UpdateDoorStatus();
        }

        /// <summary>
        /// Maps Closing/Closed to Close and Opening/Open to Open. With skipToDesiredPosition the
        /// cover jumps, and the stage is advanced right away. Example: a loaded panel with status
        /// Opening calls Open(true), and then the server turns Opening into Open.
        /// </summary>
        private void UpdateDoorStatus(bool skipToDesiredPosition = false)
        {
            if (m_status == DoorStatus.Closing || m_status == DoorStatus.Closed)
                Close(skipToDesiredPosition);
            if (m_status == DoorStatus.Opening || m_status == DoorStatus.Open)
                Open(skipToDesiredPosition);
            if (skipToDesiredPosition)
                GoToNextPositionStage();

            // While no open matrix has been captured, further updates are requested so the capture
            // in the update callback can still happen.
            if (!m_useobjectOpenState.HasValue) // first call to update status
                Entity.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
        }

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {

            var ob = (MyObjectBuilder_MaintenancePanelComponent)base.Serialize(copy);
            // Opening counts as open, so a panel saved while opening loads as open.
            ob.Open = m_status == Sandbox.ModAPI.Ingame.DoorStatus.Open || m_status == Sandbox.ModAPI.Ingame.DoorStatus.Opening;

            if (!string.IsNullOrEmpty(m_componentDefinition.Id.SubtypeName))
                ob.SubtypeName = m_componentDefinition.Id.SubtypeName;

            return ob;
        }


        /// <summary>
        /// Only keeps the builder; status and subpart are not ready yet, so it is applied in
        /// OnUpdateOnceBeforeNextFrame.
        /// </summary>
        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);
            m_builderToInitFrom = (MyObjectBuilder_MaintenancePanelComponent)builder;
        }

        public override bool IsSerialized()
        {
            return true;
        }

        public override void OnBeforeRemovedFromContainer()
        {
            base.OnBeforeRemovedFromContainer();
            var entity = Entity as MyEntity;
            if (entity != null)
            {
                entity.OnModelRefresh -= MyMaintenancePanelComponent_OnModelRefresh;
            }

        }

        /// <summary>
        /// Keeps the first non-null maintenance panel definition; later Init calls do not replace
        /// it.
        /// </summary>
        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);

            if (m_componentDefinition == null && definition != null)
            {
                MyMaintenancePanelComponentDefinition maintenanceDefinition;
                if ((maintenanceDefinition = (definition as MyMaintenancePanelComponentDefinition)) != null)
                {
                    RemoveExistingComponentOnNewInsert = maintenanceDefinition.RemoveExistingComponentOnNewInsert;

                    m_componentDefinition = maintenanceDefinition;
                }

            }
        }

        /// <summary>
        /// On the first call with a pending builder, it restores the saved status and returns.
        /// Later calls refresh visuals, find the use objects once, apply pending status jumps,
        /// advance finished animations, capture or restore detector matrices, wait for the render
        /// actor and do optional debug drawing.
        /// </summary>
        private void OnUpdateOnceBeforeNextFrame(MyEntity obj)
        {
            if (m_builderToInitFrom != null && Entity != null)
            {
                // The handler is detached so restoring the saved value does not start an animation
                // before the subpart is ready.
                m_status.ValueChanged -= Status_ValueChanged;
                // A saved open panel is restored as Opening, not Open. The instant update below
                // then runs Open(true), and GoToNextPositionStage promotes it to Open.
                m_status.SetLocalValue(m_builderToInitFrom.Open ? DoorStatus.Opening : DoorStatus.Closed);
                m_status.ValueChanged += Status_ValueChanged;
                m_updateDoorStatusInstant = true;
                m_builderToInitFrom = null;
                Entity.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
                return;
            }
            else
            {
                MyCubeBlock block;
                if ((block = (Entity as MyCubeBlock)) != null)
                {
                    block.UpdateVisual();
                    // Counting happens only while no use objects component has been cached, so
                    // later calls do not add to m_maintenanceUseComponents again.
                    if (m_useObjectsComponent == null)
                    {
                        MyUseObjectsComponent useObjects;
                        if ((useObjects = (block.UseObjectsComponent as MyUseObjectsComponent)) != null)
                        {
                            m_useObjectsComponent = useObjects;
                            // The detector dictionary is locked around every read and write in
                            // this class, including the writes in Comp_OnTransformChanged.
                            lock (m_useObjectsComponent.DetectorInteractiveObjects)
                            {
                                foreach (var useObject in m_useObjectsComponent.DetectorInteractiveObjects)
                                {
                                    if (useObject.Value.DetectorName == MAINTENANCE_DETECTOR_NAME)
                                        m_maintenanceUseComponents++;
                                }
                            }
                        }
                    }
                }
            }
            if (m_updateDoorStatus)
            {
                UpdateDoorStatus();
                m_updateDoorStatus = false;
            }
            // A pending jump waits until a subpart exists; without one the flag stays set for a
            // later update.
            if (m_updateDoorStatusInstant && m_subpart != null)
            {
                m_updateDoorStatusInstant = false;
                UpdateDoorStatus(true);
            }
            // The stage is advanced before the matrix capture below, so Opening has become Open
            // while m_positionReached is still set for the capture.
            if (m_positionReached == true)
            {
                // Turns Opening into Open (server only) before the open-state check below, which
                // needs Status to be Open.
                GoToNextPositionStage();
            }
            // first useobject saved it`s matrixes - need to store opened values
            if (m_positionReached == true && m_useobjectMoved == true && !m_useobjectOpenState.HasValue && m_status.Value == DoorStatus.Open)
            {
                lock (m_useObjectsComponent.DetectorInteractiveObjects)
                {
                    for (int i = 0; i < m_useObjectsComponent.DetectorInteractiveObjects.Keys.Count; i++)
                    {
                        var key = m_useObjectsComponent.DetectorInteractiveObjects.Keys.ElementAt(i);
                        if (m_useObjectsComponent.DetectorInteractiveObjects[key].DetectorName == MAINTENANCE_DETECTOR_NAME)
                        {
                            MyUseObjectMaintenancePanel useObject;
                            if ((useObject = (m_useObjectsComponent.DetectorInteractiveObjects[key].UseObject as MyUseObjectMaintenancePanel)) != null)
                            {
                                // A detector matches when its dummy name equals the definition's
                                // DetectorName, or when it is the block's only maintenance
                                // detector; the same rule is used in the later loops.
                                if (useObject.Dummy.Name == m_componentDefinition.DetectorName || m_maintenanceUseComponents == 1) //detect according to panel definition
                                {
                                    m_useobjectOpenState = m_useObjectsComponent.DetectorInteractiveObjects[key].Matrix;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // moved components - need to restor to right values

            if (((m_positionReached == true && m_status.Value == DoorStatus.Open && m_useobjectOpenState.HasValue) ||
                (m_status.Value == DoorStatus.Closed && m_useobjectClosedState.HasValue)))
            {
                lock (m_useObjectsComponent.DetectorInteractiveObjects)
                {
                    for (int i = 0; i < m_useObjectsComponent.DetectorInteractiveObjects.Keys.Count; i++)
                    {
                        var key = m_useObjectsComponent.DetectorInteractiveObjects.Keys.ElementAt(i);
                        if (m_useObjectsComponent.DetectorInteractiveObjects[key].DetectorName == MAINTENANCE_DETECTOR_NAME)
                        {
                            MyUseObjectMaintenancePanel useObject;
                            if ((useObject = (m_useObjectsComponent.DetectorInteractiveObjects[key].UseObject as MyUseObjectMaintenancePanel)) != null)
                            {
                                if (useObject.Dummy.Name == m_componentDefinition.DetectorName || m_maintenanceUseComponents == 1) //detect according to panel definition
                                {
                                    // Closed takes the closed matrix; the condition above
                                    // guarantees Open here has an open matrix.
                                    Matrix v = m_status.Value == DoorStatus.Closed ? m_useobjectClosedState.Value : m_useobjectOpenState.Value;
                                    if (v != m_useObjectsComponent.DetectorInteractiveObjects[key].Matrix)
                                    {
                                        // The entry is rebuilt with the same use object and
                                        // detector name but the stored matrix. The loop stops
                                        // after the first entry it changes.
                                        m_useObjectsComponent.DetectorInteractiveObjects[key] = new MyUseObjectsComponent.DetectorData(m_useObjectsComponent.DetectorInteractiveObjects[key].UseObject,
                                            v,
                                            m_useObjectsComponent.DetectorInteractiveObjects[key].DetectorName);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The stage was advanced before the matrix capture above. The capture still needs
            // m_positionReached, which is cleared only here.
            if (m_positionReached == true)
            {
                // Cleared only now, because both the stage advance and the open-matrix capture
                // above read it in this pass.
                m_positionReached = false;
            }

            if (m_subpart != null)
            {
                IMaintenancePanelRender render;
                if ((render = m_subpart.Render as IMaintenancePanelRender) != null)
                {
                    // The render actor may not exist yet; updates keep being requested until
                    // CheckAndAssignActor yields one.
                    render.CheckAndAssignActor();
                    if (render.Actor == null)
                    {
                        Entity.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
                    }
                }

            }

            // Debug drawing only for rotation covers with an actor. It requests an update each
            // time it draws, so the box is redrawn while the settings stay on.
            if (MyDebugDrawSettings.ENABLE_DEBUG_DRAW && MyDebugDrawSettings.DEBUG_DRAW_USE_OBJECTS && m_useObjectsComponent != null)
            {
                lock (m_useObjectsComponent.DetectorInteractiveObjects)
                {
                    for (int i = 0; i < m_useObjectsComponent.DetectorInteractiveObjects.Keys.Count; i++)
                    {
                        var key = m_useObjectsComponent.DetectorInteractiveObjects.Keys.ElementAt(i);
                        if (m_useObjectsComponent.DetectorInteractiveObjects[key].DetectorName == MAINTENANCE_DETECTOR_NAME)
                        {
                            MyUseObjectMaintenancePanel useObject;
                            if ((useObject = (m_useObjectsComponent.DetectorInteractiveObjects[key].UseObject as MyUseObjectMaintenancePanel)) != null)
                            {
                                if (m_subpart != null)
                                {
                                    MyRenderComponentMaintenancePanel.MyPanelCoverRenderComponentRotationOpening comp;
                                    if ((comp = ((m_subpart.Render) as MyRenderComponentMaintenancePanel.MyPanelCoverRenderComponentRotationOpening)) != null)
                                    {
                                        if (comp.Actor != null)
                                        {
                                            if (useObject.Dummy.Name == m_componentDefinition.DetectorName || m_maintenanceUseComponents == 1)
                                            {
                                                // A unit cube centred on the origin, so the drawn
                                                // box is the detector volume once placed by the
                                                // detector matrix.
                                                var lcBoundary = new VRageMath.BoundingBoxD(new Vector3(-0.5f, -0.5f, -0.5f), new Vector3(0.5f, 0.5f, 0.5f));
                                                Color c = Color.Red * 0.8f;
                                                var wm = VRageMath.MatrixD.Identity;
                                                var tpewm = VRageMath.MatrixD.Identity;
                                                // The detector's local matrix is placed by the use
                                                // object's world matrix. The inverse world matrix is
                                                // passed alongside for the box attached to the use
                                                // object's render object.
                                                wm = m_useObjectsComponent.DetectorInteractiveObjects[key].Matrix * useObject.WorldMatrix;
                                                tpewm = VRageMath.MatrixD.Invert(useObject.WorldMatrix);
                                                Entity.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
                                                uint parentID = useObject.RenderObjectID;
                                                var rast = VRage.Game.MySimpleObjectRasterizer.Solid;
                                                int depthRead = 0;
                                                float linewidth = 0.05f;
                                                var fatLine = MyStringId.GetOrCompute("Square");
                                                MyStringId? faceMaterial = null;
                                                VRage.Game.MySimpleObjectDraw.DrawAttachedTransparentBox(
                                                    ref wm,
                                                    ref lcBoundary,
                                                    ref c,
                                                    parentID,
                                                    ref tpewm,
                                                    rast,
                                                    depthRead,
                                                    linewidth,
                                                    fatLine,
                                                    faceMaterial,
                                                    onlyFrontFaces: true);

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unhooks model refresh and the subpart render's events so the render no longer calls back
        /// into this component after removal.
        /// </summary>
        public override void OnRemovedFromScene()
        {
            base.OnRemovedFromScene();
            MyEntity entity;
            if ((entity = (Entity as MyEntity)) != null)
            {
                entity.OnModelRefresh -= MyMaintenancePanelComponent_OnModelRefresh;
            }
            IMaintenancePanelRender render;
            if ((render = m_subpart?.Render as IMaintenancePanelRender) != null)
            {
                render.OnPositionReached -= OnPositionReached;
                render.OnParentedEvent -= Comp_OnParentedEvent;
                render.OnRotationChanged -= Comp_OnTransformChanged;
            }

        }

        /// <summary>
        /// Chooses the cover type for a new subpart. The first maintenance panel component in the
        /// container whose SubpartName occurs inside the dummy name decides between rotation and
        /// translation; otherwise this component's definition decides. Example: a dummy
        /// "subpart_PanelB" matches a definition with SubpartName "PanelB".
        /// </summary>
        private MyEntitySubpart InstantiateSubpart(MyModelDummy subpartDummy, MyEntitySubpart.Data data)
        {
            foreach (var comp in Container)
            {
                MyMaintenancePanelComponent component;
                if ((component = (comp as MyMaintenancePanelComponent)) != null)
                {
                    var definition = component.ComponentDefinition;
                    if (definition.SubpartName != null)
                    {
                        if (subpartDummy.Name?.Contains(definition.SubpartName) ?? false)
                        {
                            return new MyPanelSubpart(component.m_componentDefinition.IsRotation);
                        }
                    }
                }
            }
            return new MyPanelSubpart(m_componentDefinition.IsRotation);
        }

        /// <summary>
        /// Picks the subpart whose key equals the definition's SubpartName. When no SubpartName is
        /// set, it picks the first subpart that differs from the current one. It then hooks that
        /// subpart's render events.
        /// </summary>
        void MyMaintenancePanelComponent_OnModelRefresh(MyEntity obj)
        {
            MyCubeBlock block;
            if ((block = (Entity as MyCubeBlock)) != null)
            {
                foreach (var subpart in block.Subparts)
                {
                    if ((subpart.Value != null && subpart.Key == m_componentDefinition.SubpartName) ||
                       (string.IsNullOrEmpty(m_componentDefinition.SubpartName) && m_subpart != subpart.Value))
                    {
                        m_subpart = subpart.Value;
                        m_subpart.NeedsWorldMatrix = false;
                        m_subpart.InvalidateOnMove = false;
                        IMaintenancePanelRender render;
                        if ((render = m_subpart.Render as IMaintenancePanelRender) != null)
                        {
                            // Handlers are removed before being added so a repeated model refresh
                            // does not subscribe them twice.
                            render.OnPositionReached -= OnPositionReached;
                            render.OnParentedEvent -= Comp_OnParentedEvent;
                            render.OnRotationChanged -= Comp_OnTransformChanged;
                            render.OnPositionReached += OnPositionReached;
                            render.OnParentedEvent += Comp_OnParentedEvent;
                            render.OnRotationChanged += Comp_OnTransformChanged;
                            render.CheckAndAssignActor();

                            // After a model refresh the cover is snapped to the current status
                            // rather than animated.
                            m_updateDoorStatusInstant = true;
                            Entity.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;

                        }
                        break;
                    }
                }

            }
        }


        /// <summary>
        /// Called by the render as the cover moves; value is an angle for rotation covers and a
        /// distance for translation covers. The matching detector's matrix is moved with it, and
        /// the first call records the closed matrix.
        /// </summary>
        void Comp_OnTransformChanged(float value, VRage.Render.Scene.IMyActor actor)
        {
            lock (m_useObjectsComponent.DetectorInteractiveObjects)
            {
                for (int i = 0; i < m_useObjectsComponent.DetectorInteractiveObjects.Keys.Count; i++)
                {
                    var key = m_useObjectsComponent.DetectorInteractiveObjects.Keys.ElementAt(i);
                    if (m_useObjectsComponent.DetectorInteractiveObjects[key].DetectorName == MAINTENANCE_DETECTOR_NAME)
                    {
                        MyUseObjectMaintenancePanel useObject;
                        if ((useObject = (m_useObjectsComponent.DetectorInteractiveObjects[key].UseObject as MyUseObjectMaintenancePanel)) != null)
                        {
                            if (useObject.Dummy.Name == m_componentDefinition.DetectorName || m_maintenanceUseComponents == 1) //detect according to panel definition
                            {
                                if (m_useobjectClosedState == null)
                                {
                                    m_useobjectClosedState = m_useObjectsComponent.DetectorInteractiveObjects[key].Matrix;
                                }
                                var transform = Matrix.Identity;
                                if (m_componentDefinition.IsRotation)
                                {
                                    // Rotation about the hinge is built as translate by minus
                                    // hinge, rotate, translate back. Example: hinge (0,0.5,0),
                                    // axis X and value 0.1 give a 0.1 radian turn about the line
                                    // through the hinge parallel to X.
                                    var newHinge = m_componentDefinition.UseobjectHingePosition;
                                    if (MyFakes.USEOBJECT_FORCED_HINGE)
                                        newHinge = new Vector3(MyFakes.USEOBJECT_HINGE_DEBUG_X, MyFakes.USEOBJECT_HINGE_DEBUG_Y, MyFakes.USEOBJECT_HINGE_DEBUG_Z);

                                    transform.Translation -= newHinge;
                                    switch ((MyRotationAnimator.RotationAxis)m_componentDefinition.UseobjectOpenDirection)
                                    {
                                        case MyRotationAnimator.RotationAxis.X:
                                            transform *= Matrix.CreateRotationX(value);
                                            break;
                                        case MyRotationAnimator.RotationAxis.Y:
                                            transform *= Matrix.CreateRotationY(value);
                                            break;
                                        case MyRotationAnimator.RotationAxis.Z:
                                            transform *= Matrix.CreateRotationZ(value);
                                            break;
                                    }

                                    transform.Translation += newHinge;
                                    // The hinge rotation is applied after the detector's current
                                    // matrix, moving the matrix already stored in the dictionary.
                                    transform = m_useObjectsComponent.DetectorInteractiveObjects[key].Matrix * transform;
                                }
                                else // for transfrom effect
                                {
                                    // Without a position component there is no block frame for the
                                    // direction, so the detector is left unchanged.
                                    if (Entity?.PositionComp == null)
                                    {
                                        return;
                                    }
                                    transform = m_useObjectsComponent.DetectorInteractiveObjects[key].Matrix;
                                    if (m_openDirInBlockSpace == null) // Open Dir in block space, must calculate on open state
                                    {
                                        var openDir = Base6Directions.GetVector((Base6Directions.Direction)(byte)m_componentDefinition.OpenDirection);

                                        // The actor's world matrix times the block's inverse
                                        // normalized world matrix gives the actor's frame relative
                                        // to the block. The open direction is carried through it
                                        // as a normal, so translation is ignored.
                                        var trans = MatrixD.Multiply(actor.WorldMatrix,
                                                    (Entity.PositionComp.WorldMatrixNormalizedInv));
                                        m_openDirInBlockSpace = Vector3.TransformNormal(openDir, trans);
                                    }
                                    // The detector is shifted along the block-space open direction
                                    // by value.
                                    transform.Translation += (m_openDirInBlockSpace.Value * value);
                                }
                                // Lets the update callback record the open matrix once the cover
                                // reaches Open.
                                m_useobjectMoved = true;
                                m_useObjectsComponent.DetectorInteractiveObjects[key] = new MyUseObjectsComponent.DetectorData(m_useObjectsComponent.DetectorInteractiveObjects[key].UseObject,
                                    transform,
                                    m_useObjectsComponent.DetectorInteractiveObjects[key].DetectorName);
                                break;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// When the render is parented, the current status is re-applied without animation on the
        /// next update.
        /// </summary>
        void Comp_OnParentedEvent()
        {
            m_updateDoorStatusInstant = true;
            Entity.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
        }

        /// <summary>
        /// Ignored when the component is detached; otherwise it marks the end of an animation for
        /// the next update.
        /// </summary>
        private void OnPositionReached()
        {
            if (Entity != null)
            {
                m_positionReached = true;
                Entity.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
            }

        }

        /// <summary>
        /// Turns the transitional states into final ones on the server only. The handler is
        /// detached so this assignment does not call UpdateDoorStatus and restart Open or Close.
        /// </summary>
        private void GoToNextPositionStage()
        {
            m_status.ValueChanged -= Status_ValueChanged;
            if (Sync.IsServer)
            {
                if (m_status.Value == DoorStatus.Opening)
                {
                    m_status.Value = DoorStatus.Open;
                }
                if (m_status.Value == DoorStatus.Closing)
                {
                    m_status.Value = DoorStatus.Closed;
                }
            }
            Entity.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
            m_status.ValueChanged += Status_ValueChanged;
        }


        /// <summary>
        /// Sends the toggle to the server as a multiplayer event; the server checks the caller's
        /// access and big-owner rights first.
        /// </summary>
        public void OpenCloseToggleRequest()
        {
            MyMultiplayer.RaiseEvent(this, a => a.OpenCloseToggle);
        }

        [Reliable, Server(ValidationType.Access | ValidationType.BigOwner)]
        private void OpenCloseToggle()
        {
            // Closed or Closing becomes Opening, and anything else becomes Closing, so toggling
            // mid-motion reverses it. The change fires Status_ValueChanged, which starts the
            // animation.
            if (m_status == DoorStatus.Closed || m_status == DoorStatus.Closing)
            {
                m_status.Value = DoorStatus.Opening;

            }
            else
                m_status.Value = DoorStatus.Closing;
        }

        /// <summary>
        /// Hands the definition and its revert flag to the render's Open. Without a subpart or
        /// actor, it instead sets a pending jump for the next update, so the cover ends at the open
        /// pose without animating.
        /// </summary>
        private void Open(bool skipToDesiredPosition = false)
        {
            if (m_subpart != null)
            {
                IMaintenancePanelRender render;
                if ((render = m_subpart.Render as IMaintenancePanelRender) != null && render.Actor != null)
                {
                    render.Open(m_componentDefinition, skipToDesiredPosition, m_componentDefinition.DefaultOpeningDirectionRevert);
                    return;
                }
            }
            m_updateDoorStatusInstant = true;
            Entity.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
        }

        /// <summary>
        /// Same as Open but calls the render's Close; with no subpart or actor the pending jump is
        /// set the same way.
        /// </summary>
        private void Close(bool skipToDesiredPosition = false)
        {
            if (m_subpart != null)
            {
                IMaintenancePanelRender render;
                if ((render = m_subpart.Render as IMaintenancePanelRender) != null && render.Actor != null)
                {
                    render.Close(m_componentDefinition, skipToDesiredPosition, m_componentDefinition.DefaultOpeningDirectionRevert);
                    return;
                }
            }
            m_updateDoorStatusInstant = true;
            Entity.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
        }

        /// <summary>
        /// A subpart whose render is fixed when it is built: a translating cover when rotation is
        /// false, a rotating one otherwise. InitComponents runs after Render is assigned.
        /// </summary>
        private class MyPanelSubpart : MyEntitySubpart
        {
            public MyPanelSubpart(bool rotation)
            {
                if (!rotation)
                {
                    MyRenderComponentMaintenancePanel.MyPanelCoverRenderComponentTranslationOpening comp = new MyRenderComponentMaintenancePanel.MyPanelCoverRenderComponentTranslationOpening();
                    Render = comp;
                }
                else
                {
                    MyRenderComponentMaintenancePanel.MyPanelCoverRenderComponentRotationOpening comp = new MyRenderComponentMaintenancePanel.MyPanelCoverRenderComponentRotationOpening();
                    Render = comp;
                }
                InitComponents();

            }
        }
    }
}
