/*
 * Renders a maintenance panel block whose cover subparts slide or swing open, and re-attaches
 * those covers to the block when its render objects are added. The outer component adds its render
 * objects without updating children, then walks the block's children and parents each cover
 * subpart itself, using the last pose its animation actor reached where one is recorded. The
 * nested cover components drive a render-side translation or rotation animator by sending init
 * data through MyRenderProxy on Open and Close. They find their MyActor by render object ID and
 * forward its reached and changed events. Speed values are held until OnParented marks the
 * animator as ready.
 */
using Sandbox.Game.EntityComponents.Renders;
using Sandbox.Game.Entities;
using Sandbox.Game.World;
using Sandbox.RenderDirect.ActorComponents;
using SpaceEngineers.Game.EntityComponents.Blocks;
using System;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.Models;
using VRage.Render.Scene;
using VRage.Render.Scene.Components;
using VRageMath;
using VRageRender;
using VRageRender.Messages;
namespace SpaceEngineers.Game.EntityComponents.Renders
{
    /// <summary>
    /// Cube block render component whose AddRenderObjects parents the panel's cover subparts itself
    /// rather than leaving it to the base child update.
    /// </summary>
    public class MyRenderComponentMaintenancePanel : MyRenderComponentCubeBlockWithParentedSubpart
    {
        public override void AddRenderObjects()
        {
            // Child updating is switched off only around the base call, so the loop below parents
            // the covers with its own transforms; it is switched back on before the loop.
            UpdateChildrenOnRenderObjectAdd = false;
            base.AddRenderObjects();
            UpdateChildrenOnRenderObjectAdd = true;
            foreach (var child in m_cubeBlock.Hierarchy.Children)
            {
                var render = child.Entity.Render as MyParentedSubpartRenderComponent;
                // Children that are not parented subparts, or whose render object does not exist
                // yet (ID uint.MaxValue), are skipped.
                if (render == null || render.GetRenderObjectID() == uint.MaxValue)
                    continue;

                {
                    // Uses the first entry of the parent entity's ParentIDs; if it is
                    // uint.MaxValue, neither branch below runs and the subpart stays unparented.
                    var parentRenderId = render.Entity.Parent.Render.ParentIDs[0];
                    if (parentRenderId != uint.MaxValue && render is MyPanelCoverRenderComponentRotationOpening rotationOpening)
                    {
                        // Starts from the subpart's current cull-object relative matrix, which is
                        // used unchanged when no actor is found.
                        render.GetCullObjectRelativeMatrix(out var transform);
                        if (rotationOpening.Actor != null)
                        {
                            bool onSpawnof = false;

                            // LastRotation starts as new Matrix(), which is all zero, so
                            // Matrix.Zero means no rotation has been reached yet; if the grid is
                            // also being created by a split, the current matrix is kept instead.
                            if (rotationOpening.LastRotation == Matrix.Zero)
                            {
                                if (Entity is MyCubeBlock block && block.CubeGrid.BeingCreatedInSplit)
                                    onSpawnof = true;
                            }

                            if(!onSpawnof)
                                transform = rotationOpening.LastRotation;
                        }

                        // Parents into slot 0 with the chosen transform, then OnParented marks the
                        // animator ready, sends the stored speed and raises OnParentedEvent.
                        render.SetParent(0, parentRenderId, transform);
                        render.OnParented();
                    }

                    // Mirrors the rotation branch, but only the translation part of the matrix is
                    // replaced, so the cull matrix's rotation is kept.
                    if (parentRenderId != uint.MaxValue && render is MyPanelCoverRenderComponentTranslationOpening translationOpening)
                    {
                        render.GetCullObjectRelativeMatrix(out var transform);
                        if (translationOpening.Actor != null)
                        {
                            bool onSpawnof = false;

                            // A zero LastTranslation means no position has been reached yet;
                            // during a split the current translation is kept.
                            if (translationOpening.LastTranslation == Vector3.Zero)
                            {
                                if (Entity is MyCubeBlock block && block.CubeGrid.BeingCreatedInSplit)
                                    onSpawnof = true;
                            }

                            if(!onSpawnof)
                                transform.Translation = translationOpening.LastTranslation;
                        }

                        render.SetParent(0, parentRenderId, transform);
                        render.OnParented();
                    }
                }
            }
        }

        /// <summary>
        /// Base for cover subparts: stores a speed and sends it to the render-side component of
        /// type TComponent through FloatData, but only once the subpart has been parented.
        /// </summary>
        public class MyMaintenancePanelSubpartRenderComponent<TComponent> : MyParentedSubpartRenderComponent
            where TComponent : MyRenderDirectComponent
        {
            /// <summary>
            /// Last requested speed, kept so it can be sent after parenting.
            /// </summary>
            private float m_speed;
            /// <summary>
            /// False until OnParented runs; until then SetSpeed only stores the value.
            /// </summary>
            private bool m_animatorInitialized;
            public void SetSpeed(float speed)
            {
                m_speed = speed;
                SendSpeed();
            }

            /// <summary>
            /// Sends nothing before parenting or while no render object exists. For example,
            /// SetSpeed(2) before parenting stores 2, and OnParented later sends 2.
            /// </summary>
            private void SendSpeed()
            {
                if (m_animatorInitialized == false)
                    return;

                var renderObjectId = GetRenderObjectID();
                if (renderObjectId != uint.MaxValue)
                {
                    FloatData.Update<TComponent>(renderObjectId, m_speed);
                }
            }


            /// <summary>
            /// Base parenting runs before the flag is set, so the stored speed goes out only after
            /// the subpart is parented.
            /// </summary>
            public override void OnParented()
            {
                base.OnParented();
                m_animatorInitialized = true;
                SendSpeed();
            }
        }

        /// <summary>
        /// Shared by both cover types so callers can open, close and listen to a cover without
        /// knowing whether it slides or rotates.
        /// </summary>
        public interface IMaintenancePanelRender
        {
            MyActor Actor { get; }

            event Action OnPositionReached;
            event Action<float, IMyActor> OnRotationChanged;
            event Action OnParentedEvent;

            void CheckAndAssignActor();
            void SetSpeed(float speed);
            void Open(MyMaintenancePanelComponentDefinition definition, bool skipToDesiredPosition = false, bool defaultOpeningDirectionRevert = false);
            void Close(MyMaintenancePanelComponentDefinition definition, bool skipToDesiredPosition = false, bool defaultOpeningDirectionRevert = false);
        }

        /// <summary>
        /// Cover that slides along one axis using a render-side translation animator.
        /// </summary>
        public class MyPanelCoverRenderComponentTranslationOpening : MyMaintenancePanelSubpartRenderComponent<MyTranslationAnimator>, IMaintenancePanelRender
        {
            private MyActor m_actor;
            /// <summary>
            /// Resolved lazily; if the lookup fails, every read tries again.
            /// </summary>
            public MyActor Actor
            {
                get
                {
                    if (m_actor == null)
                        CheckAndAssignActor();

                    return m_actor;
                }
            }

            /// <summary>
            /// Translation of the actor's relative transform at the last reached position; it stays
            /// zero until the first arrival, and AddRenderObjects treats zero as nothing recorded.
            /// </summary>
            public Vector3 LastTranslation = new Vector3();

            public event Action OnPositionReached;
            public event Action OnParentedEvent;
            public event Action<float, IMyActor> OnRotationChanged;

            /// <summary>
            /// Base relative transform taken from the animator the first time the actor is found.
            /// Open and Close both measure from it instead of the subpart's current matrix.
            /// </summary>
            public Matrix? OriginalTransform;

            /// <summary>
            /// Resolves the actor, sends translation init data that targets MaxPosition at
            /// OpenSpeed, then sets the speed.
            /// </summary>
            public void Open(MyMaintenancePanelComponentDefinition definition, bool skipToDesiredPosition = false, bool defaultOpeningDirectionRevert = false)
            {
                CheckAndAssignActor();

                MyRenderProxy.UpdateRenderComponent<MyTranslationAnimatorInitData, MyPanelCoverRenderComponentTranslationOpening>(GetRenderObjectID(), this, (message, render) =>
                {
                    message.SpinUpSpeed = definition.SpinUpSpeed;
                    message.Speed = definition.OpenSpeed;
                    message.DesiredPosition = definition.MaxPosition;
                    // Casting through byte turns the definition's direction value into a
                    // Base6Directions.Direction.
                    message.TranslationAxis = (Base6Directions.Direction)(byte)definition.OpenDirection;
                    message.SkipToDesiredPosition = skipToDesiredPosition;
                    // Falls back to the current cull relative matrix when no original transform
                    // has been captured.
                    if(OriginalTransform != null)
                        message.BaseRelativeTransform = OriginalTransform;
                    else
                    {
                        render.GetCullObjectRelativeMatrix(out var renderBaseRelativeMatrix);
                        message.BaseRelativeTransform = renderBaseRelativeMatrix;
                    }
                });

                // Before parenting this only stores the speed; OnParented sends it later.
                SetSpeed(definition.OpenSpeed);
            }
            /// <summary>
            /// Same as Open, but targets MinPosition at CloseSpeed along the same OpenDirection
            /// axis, so the cover slides back the way it came.
            /// </summary>
            public void Close(MyMaintenancePanelComponentDefinition definition, bool skipToDesiredPosition = false, bool defaultOpeningDirectionRevert = false)
            {
                CheckAndAssignActor();

                MyRenderProxy.UpdateRenderComponent<MyTranslationAnimatorInitData, MyPanelCoverRenderComponentTranslationOpening>(GetRenderObjectID(), this, (message, render) =>
                {
                    message.SpinUpSpeed = definition.SpinUpSpeed;
                    message.Speed = definition.CloseSpeed;
                    message.DesiredPosition = definition.MinPosition;
                    message.TranslationAxis = (Base6Directions.Direction)(byte)definition.OpenDirection;
                    message.SkipToDesiredPosition = skipToDesiredPosition;
                    if (OriginalTransform != null)
                        message.BaseRelativeTransform = OriginalTransform;
                    else
                    {
                        render.GetCullObjectRelativeMatrix(out var renderBaseRelativeMatrix);
                        message.BaseRelativeTransform = renderBaseRelativeMatrix;
                    }
                });

                SetSpeed(definition.CloseSpeed);
            }

            /// <summary>
            /// Looks the actor up by this subpart's render object ID and does nothing once one is
            /// assigned. It may leave m_actor null, which makes the Actor getter retry.
            /// </summary>
            public void CheckAndAssignActor()
            {
                if (m_actor == null)
                {
                    m_actor = MyIDTracker<MyActor>.FindByID(GetRenderObjectID());
                    if (m_actor != null)
                    {
                        // Removing the handlers before adding them keeps each one subscribed at
                        // most once if the same actor is found again after a reset.
                        m_actor.OnRotationReached -= PositionReached;
                        m_actor.OnRemovedFromAnimator -= Actor_OnRemovedFromAnimator;
                        m_actor.OnRotationChanged -= PositionChanged;

                        m_actor.OnRotationReached += PositionReached;
                        m_actor.OnRemovedFromAnimator += Actor_OnRemovedFromAnimator;
                        m_actor.OnRotationChanged += PositionChanged;

                        // Captured only once, so later lookups keep the first original transform.
                        if (!OriginalTransform.HasValue)
                        {
                            if (m_actor.GetComponent<MyTranslationAnimator>() is MyTranslationAnimator animator)
                                OriginalTransform = animator.OriginalTransform;
                        }
                    }
                }
            }

            /// <summary>
            /// Clears the actor so the next Actor read or CheckAndAssignActor call looks it up
            /// again.
            /// </summary>
            private void Actor_OnRemovedFromAnimator()
            {
                if (m_actor != null)
                {
                    m_actor.OnRotationReached -= PositionReached;
                }

                m_actor = null;
            }

            /// <summary>
            /// The actor reports its progress through its rotation-changed event; the value is
            /// forwarded together with the actor.
            /// </summary>
            private void PositionChanged(float angle)
            {
                if (m_actor != null)
                    OnRotationChanged.InvokeIfNotNull(angle, m_actor);
            }

            /// <summary>
            /// Listeners run before LastTranslation is updated, so they still see the previous
            /// recorded position.
            /// </summary>
            private void PositionReached()
            {
                OnPositionReached.InvokeIfNotNull();

                if (Actor != null)
                    LastTranslation = Actor.RelativeTransform.Translation;
            }

            /// <summary>
            /// Raised after base parenting, so listeners run after the animator has been marked
            /// ready and the stored speed has been sent.
            /// </summary>
            public override void OnParented()
            {
                base.OnParented();
                OnParentedEvent.InvokeIfNotNull();
            }
        }

        /// <summary>
        /// Cover that swings around a hinge using a render-side rotation animator.
        /// </summary>
        public class MyPanelCoverRenderComponentRotationOpening : MyMaintenancePanelSubpartRenderComponent<MyRotationAnimator>, IMaintenancePanelRender
        {
            private MyActor m_actor;
            public MyActor Actor
            {
                get
                {
                    if (m_actor == null)
                        CheckAndAssignActor();

                    return m_actor;
                }
            }
            /// <summary>
            /// Full relative transform at the last reached rotation; it is all zero until the first
            /// arrival.
            /// </summary>
            public Matrix LastRotation = new Matrix();

            /// <summary>
            /// Rotation taken from the animator the first time the actor is found, then passed on
            /// with every Open and Close.
            /// </summary>
            public Matrix? OriginalRotation;

            public event Action OnPositionReached;
            public event Action OnParentedEvent;
            public event Action<float, IMyActor> OnRotationChanged;

            /// <summary>
            /// Sends nothing unless the entity is still registered in MyEntities and its parent is
            /// a cube block, whose orientation goes into the message.
            /// </summary>
            public void Open(MyMaintenancePanelComponentDefinition definition, bool skipToDesiredPosition = false, bool defaultOpeningDirectionRevert = false)
            {
                CheckAndAssignActor();

                var ent = MyEntities.GetEntityById(Entity.EntityId);
                if (ent != null)
                {
                    if (MyEntities.GetEntityById(Entity.EntityId).Parent is MyCubeBlock block)
                    {
                        MyRenderProxy.UpdateRenderComponent<MyRotationAnimatorInitData, MyPanelCoverRenderComponentRotationOpening>(GetRenderObjectID(), this, (message, thiz) =>
                        {
                            // Clear is called on the message first, and the fields below are then
                            // written onto it.
                            MyRotationAnimatorInitData.Clear(ref message);
                            message.SpinUpSpeed = definition.SpinUpSpeed;
                            message.RotationAxis = (MyRotationAnimator.RotationAxis)definition.OpenDirection;
                            message.Orientation = block.Orientation;
                            message.ReveseRotationDirection = false;
                            // DesiredState 1 means fully open; Close sends 0. Both send the same
                            // Min and Max transform adjustments.
                            message.DesiredState = 1.0f;
                            message.RelatedEntity = ent;
                            message.Speed = definition.OpenSpeed;
                            message.SkipToFinalPosition = skipToDesiredPosition;
                            message.MinTransformAdjust = definition.MinPosition;
                            message.MaxTransformAdjust = definition.MaxPosition;
                            // Open passes the flag as given and Close passes its negation; for
                            // example, false gives false on open and true on close.
                            message.RotationDynamicDirectionOverrideDirection = defaultOpeningDirectionRevert;
                            message.CustomAxis = definition.HingePosition;

                            if (OriginalRotation != null)
                                message.OriginalRotation = OriginalRotation;

                            // Unlike the translation cover, the speed is set inside the callback,
                            // so it happens only when UpdateRenderComponent invokes it.
                            SetSpeed(definition.OpenSpeed);
                        });
                    }
                }
            }
            /// <summary>
            /// Same as Open, but with DesiredState 0 and CloseSpeed.
            /// </summary>
            public void Close(MyMaintenancePanelComponentDefinition definition, bool skipToDesiredPosition = false, bool defaultOpeningDirectionRevert = false)
            {
                CheckAndAssignActor();

                var ent = MyEntities.GetEntityById(Entity.EntityId);
                if (ent != null)
                {
                    if (MyEntities.GetEntityById(Entity.EntityId).Parent is MyCubeBlock block)
                    {
                        MyRenderProxy.UpdateRenderComponent<MyRotationAnimatorInitData, MyPanelCoverRenderComponentRotationOpening>(GetRenderObjectID(), this, (message, thiz) =>
                        {
                            MyRotationAnimatorInitData.Clear(ref message);
                            message.SpinUpSpeed = definition.SpinUpSpeed;
                            message.RotationAxis = (MyRotationAnimator.RotationAxis)definition.OpenDirection;
                            message.ReveseRotationDirection = false;
                            message.DesiredState = 0.0f;
                            message.RelatedEntity = ent;
                            message.Speed = definition.CloseSpeed;
                            message.MinTransformAdjust = definition.MinPosition;
                            message.MaxTransformAdjust = definition.MaxPosition;
                            message.SkipToFinalPosition = skipToDesiredPosition;
                            message.RotationDynamicDirectionOverrideDirection = !defaultOpeningDirectionRevert;
                            message.CustomAxis = definition.HingePosition;
                            message.Orientation = block.Orientation;

                            if (OriginalRotation != null)
                                message.OriginalRotation = OriginalRotation;

                            SetSpeed(definition.CloseSpeed);
                        });
                    }
                }
            }

            /// <summary>
            /// Same lookup and resubscription as the translation cover, but it captures
            /// OriginalRotation from the rotation animator.
            /// </summary>
            public void CheckAndAssignActor()
            {
                if (m_actor == null)
                {
                    m_actor = MyIDTracker<MyActor>.FindByID(GetRenderObjectID());
                    if (m_actor != null)
                    {
                        m_actor.OnRotationReached -= OnRotationReached;
                        m_actor.OnRemovedFromAnimator -= Actor_OnRemovedFromAnimator;
                        m_actor.OnRotationChanged -= RotationChanged;

                        m_actor.OnRotationReached += OnRotationReached;
                        m_actor.OnRemovedFromAnimator += Actor_OnRemovedFromAnimator;
                        m_actor.OnRotationChanged += RotationChanged;

                        if(OriginalRotation == null)
                        {
                            if (m_actor.GetComponent<MyRotationAnimator>() is MyRotationAnimator animator)
                                OriginalRotation = animator.OriginalRotation;
                        }
                    }
                }
            }

            private void Actor_OnRemovedFromAnimator()
            {
                if (m_actor != null)
                {
                    m_actor.OnRotationReached -= OnRotationReached;
                }

                m_actor = null;
            }

            /// <summary>
            /// Notifies listeners, then records the whole relative transform so AddRenderObjects
            /// can restore it.
            /// </summary>
            private void OnRotationReached()
            {
                OnPositionReached.InvokeIfNotNull();

                if (Actor != null)
                    LastRotation = Actor.RelativeTransform;
            }

            /// <summary>
            /// Forwards the angle only while an actor is attached.
            /// </summary>
            private void RotationChanged(float angle)
            {
                if (m_actor != null)
                    OnRotationChanged.InvokeIfNotNull(angle, m_actor);
            }

            /// <summary>
            /// Raised after base parenting, once the stored speed has been sent.
            /// </summary>
            public override void OnParented()
            {
                base.OnParented();
                OnParentedEvent.InvokeIfNotNull();
            }
        }
    }
}
