/*
 * Renders a cube block with moving subparts. After the block's render objects exist, it walks the
 * whole entity hierarchy and attaches each subpart's render object to a parent render id. Two
 * nested components drive render-side animators, one for random movement and one for rotation, by
 * sending init messages keyed by the subpart's render object id. Those calls do nothing useful
 * until the subpart has a render id, so they have to come after parenting. When added to a
 * container, the component also schedules a forced skin and working-state refresh for the next
 * frame.
 */
using Sandbox.Engine.Utils;
using Sandbox.Game.Entities;
using Sandbox.Game.EntityComponents.Renders;
using Sandbox.RenderDirect.ActorComponents;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.ModAPI;
using VRage.Render.Scene;
using VRage.Render.Scene.Components;
using VRage.Serialization;
using VRageMath;
using VRageRender;
using VRageRender.Messages;

namespace SpaceEngineers.Game.EntityComponents.Renders
{
    public class MyRenderComponentMovingSubparts : MyRenderComponentCubeBlockWithParentedSubpart
    {
        public override void AddRenderObjects()
        {
            // The inherited child refresh is switched off only for the base call and then
            // restored. The recursive walk below parents the subparts instead, once the block's
            // render object exists.
            UpdateChildrenOnRenderObjectAdd = false;

            base.AddRenderObjects();

            UpdateChildrenOnRenderObjectAdd = true;

            AddRenderObject(m_cubeBlock);
        }

        /// <summary>
        /// Depth-first walk over the hierarchy. parentID starts as ent's render id. If a block that
        /// does not propagate rotation overwrites it, the new value carries over to later siblings
        /// in the same loop.
        /// </summary>
        private void AddRenderObject(MyEntity ent)
        {
            uint parentID = ent.Render.GetRenderObjectID();

            foreach (MyEntityComponentBase child in ent.Hierarchy.Children)
            {

                // Subparts with no render id are not parented, but the walk still recurses into
                // them below.
                if (child.Entity.Render is MyParentedSubpartRenderComponent subpart && subpart.GetRenderObjectID() != MyRenderProxy.RENDER_ID_UNASSIGNED)
                {
                    var cubeBlockParent = (MyCubeBlock)MyEntity.GetCubeBlockParent((MyEntity)subpart.Entity);
                    // If the owning block does not propagate subpart rotation through the
                    // hierarchy, the subpart attaches to the first of that block's render
                    // ParentIDs instead of to ent's render object.
                    if (!cubeBlockParent.PropagateSubpartRotationThroughHieerarchy)
                        parentID = cubeBlockParent.Render.ParentIDs[0];


                    if (parentID != MyRenderProxy.RENDER_ID_UNASSIGNED)
                    {
                        // Reusing the current cull-relative matrix as the local transform keeps
                        // the subpart where it is when it is re-parented.
                        subpart.GetCullObjectRelativeMatrix(out var matrix);
                        subpart.SetParent(0, parentID, matrix);
                        subpart.OnParented();
                    }
                }

                // The walk recurses into every child entity, so a subpart of a subpart is parented
                // too.
                if (child.Entity is MyEntity entChild)
                {
                    AddRenderObject(entChild);
                }
            }
        }

        public override void Draw()
        {
            base.Draw();

            if(MyDebugDrawSettings.ENABLE_DEBUG_DRAW)
            {
                foreach (MyEntityComponentBase child in m_cubeBlock.Hierarchy.Children)
                {
                    if (child.Entity.Render is MyParentedSubpartRenderComponent subpart)
                    {
                        // Draws only when both the subpart's render id and its parent entity's
                        // first render parent are assigned.
                        if (subpart != null && MyDebugDrawSettings.DEBUG_DRAW_RANDOM_MOVING_SUBPARTS_INFO &&
                            subpart.GetRenderObjectID() != MyRenderProxy.RENDER_ID_UNASSIGNED &&
                            subpart.Entity.Parent.Render.ParentIDs[0] != MyRenderProxy.RENDER_ID_UNASSIGNED)
                        {
                            MyRandomlyMovingSubpartRenderComponent<MyRandomMovementAnimator> randSubpart =
                            subpart as
                                MyRandomlyMovingSubpartRenderComponent<MyRandomMovementAnimator>;

                            if (randSubpart != null && randSubpart.Actor != null)
                            {
                                // Sphere position is the parent's world translation plus the
                                // actor's relative translation.
                                MatrixD cubeBlockMatrix = randSubpart.Actor.Parent.WorldMatrix;
                                MyRenderProxy.DebugDrawSphere(cubeBlockMatrix.Translation + randSubpart.Actor.RelativeTransform.Translation, 0.5f, Color.Red, 1, true);
                            }
                        }
                    }
                }
            }
        }



        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();

            // The handler runs on the block's before-next-frame update, which the flag below
            // requests.
            if(Entity is MyCubeBlock block)
            {
                block.OnUpdateOnceBeforeNextFrame += Block_OnUpdateOnceBeforeNextFrame;
                block.NeedsUpdate |= MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
            }
        }

        private void Block_OnUpdateOnceBeforeNextFrame(MyEntity obj)
        {
            if (Entity is MyCubeBlock block)
            {
                block.UpdateSkin(force: true);
                block.UpdateIsWorking();
            }
        }

        /// <summary>
        /// Drives a render-side MyRandomMovementAnimator for a subpart. It also keeps the actor
        /// found by the subpart's render id, for debug drawing.
        /// </summary>
        public class MyRandomlyMovingSubpartRenderComponent<TComponent> : MyParentedSubpartRenderComponent where TComponent : MyRenderDirectComponent
        {
            /// <summary>
            /// Null until CheckAndAssignActor finds the actor, and reset to null when the actor
            /// leaves its animator.
            /// </summary>
            public MyActor Actor;

            public void StartRotation(Vector3 min, Vector3 max, float speed, float turningSpeed, float SlowdownFactor, float SlowdownAmount, float MaxTimeOnOneVector, float MinDistanceToNewPointAsMaxDistanceMultiplier, float MaxElevationRad, uint parentBlockActorId)
            {
                // If the entity cannot be found, or its parent is not a cube block, the call does
                // nothing.
                MyEntity ent = MyEntities.GetEntityById(Entity.EntityId, false);
                if (ent == null)
                    return;

                MyCubeBlock block = MyEntities.GetEntityById(Entity.EntityId, false).Parent as MyCubeBlock;
                if (block == null)
                    return;

                uint id = GetRenderObjectID();
                // The lambda captures the arguments and the block's orientation, and fills the
                // message after clearing it.
                VRageRender.MyRenderProxy.UpdateRenderComponent<MyRandomMovementAnimatorInitData, MyRandomlyMovingSubpartRenderComponent<TComponent>>(id, this, (message, thiz) =>
                {
                    MyRandomMovementAnimatorInitData.Clear(ref message);

                    message.Min = min;
                    message.Max = max;
                    message.Orientation = block.Orientation;
                    message.RelatedEntity = ent;
                    message.Speed = speed;
                    message.TurningSpeed = turningSpeed;
                    message.SlowdownAmount = SlowdownAmount;
                    message.SlowdownFactor = SlowdownFactor;
                    message.MaxTimeOnOneVector = MaxTimeOnOneVector;
                    message.MinDistanceToNewPointAsMaxDistanceMultiplier = MinDistanceToNewPointAsMaxDistanceMultiplier;
                    message.MaxElevationRad = MaxElevationRad;
                    message.ParentBlockActorId = parentBlockActorId;
                });

                // The actor lookup and the speed update need an assigned render id. The init
                // message above is sent either way.
                if (id != MyRenderProxy.RENDER_ID_UNASSIGNED)
                {
                    CheckAndAssignActor();

                    FloatData.Update<MyRandomMovementAnimator>(id, speed);
                }
            }

            public void CheckAndAssignActor()
            {
                if (Actor == null)
                {
                    // Events are hooked only when Actor was null, so a second call with the actor
                    // already set subscribes nothing.
                    Actor = MyIDTracker<MyActor>.FindByID(GetRenderObjectID());

                    if(Actor != null)
                    {
                        Actor.OnRotationChanged += Actor_OnRotationChanged;
                        Actor.OnRemovedFromAnimator += Actor_OnRemovedFromAnimator;
                    }
                }
            }

            private void Actor_OnRemovedFromAnimator()
            {
                if (Actor != null)
                {
                    Actor.OnRotationChanged -= Actor_OnRotationChanged;
                }

                // With Actor cleared, a later CheckAndAssignActor looks the actor up again.
                Actor = null;
            }

            private void Actor_OnRotationChanged(float obj)
            {
                if (MyDebugDrawSettings.ENABLE_DEBUG_DRAW && MyDebugDrawSettings.DEBUG_DRAW_RANDOM_MOVING_SUBPARTS_INFO)
                {
                    // The arrow runs from the actor's world position along its relative forward
                    // vector.
                    MyRenderProxy.DebugDrawArrow3D(Actor.WorldMatrix.Translation, Actor.WorldMatrix.Translation + Actor.RelativeTransform.Forward, Color.Gold, thickness: 0.1f);
                }
            }
        }

        public class MyRotatingSubpartRenderComponent<TComponent> : MyParentedSubpartRenderComponent where TComponent : MyRenderDirectComponent
        {
            /// <summary>
            /// Returns without sending anything if the entity, its owning cube block, or the render
            /// id is missing. axis is cast straight to MyRotationAnimator.RotationAxis.
            /// </summary>
            public void StartRotation(int axis, float speed, bool direction, float spinup = 1f, float spindown = 1f)
            {
                MyEntity ent = MyEntities.GetEntityById(Entity.EntityId, false);
                if (ent == null)
                    return;

                MyCubeBlock block = MyEntity.GetCubeBlockParent(ent) as MyCubeBlock;
                if (block == null)
                    return;

                if (GetRenderObjectID() == MyRenderProxy.RENDER_ID_UNASSIGNED)
                    return;

                VRageRender.MyRenderProxy.UpdateRenderComponent<MyRotationAnimatorInitData, MyRotatingSubpartRenderComponent<TComponent>>(GetRenderObjectID(), this, (message, thiz) =>
                {
                    MyRotationAnimatorInitData.Clear(ref message);

                    message.RotationAxis = (MyRotationAnimator.RotationAxis)axis;
                    message.Orientation = block.Orientation;
                    message.RotationDynamicDirectionOverrideDirection = direction;
                    message.RelatedEntity = ent;
                    message.Speed = speed;
                    message.SkipToFinalPosition = false;
                    message.SpinUpSpeed = spinup;
                    message.SpinDownSpeed = spindown;
                });
            }

            /// <summary>
            /// Uses the same checks and message as StartRotation, except that Speed is always 0.
            /// </summary>
            public void StopRotation(int axis, float speed, bool direction, float spinup = 1f, float spindown = 1f)
            {
                MyEntity ent = MyEntities.GetEntityById(Entity.EntityId, false);
                if (ent == null)
                    return;

                MyCubeBlock block = MyEntity.GetCubeBlockParent(ent) as MyCubeBlock;
                if (block == null)
                    return;

                if (GetRenderObjectID() == MyRenderProxy.RENDER_ID_UNASSIGNED)
                    return;

                VRageRender.MyRenderProxy.UpdateRenderComponent<MyRotationAnimatorInitData, MyRotatingSubpartRenderComponent<TComponent>>(GetRenderObjectID(), this, (message, thiz) =>
                {
                    MyRotationAnimatorInitData.Clear(ref message);

                    message.RotationAxis = (MyRotationAnimator.RotationAxis)axis;
                    message.Orientation = block.Orientation;
                    message.RotationDynamicDirectionOverrideDirection = direction;
                    message.RelatedEntity = ent;
                    message.Speed = 0f;
                    message.SkipToFinalPosition = false;
                    message.SpinUpSpeed = spinup;
                    message.SpinDownSpeed = spindown;
                });
            }

            /// <summary>
            /// Changes speed through FloatData for TComponent. Ignored while the render id is
            /// unassigned.
            /// </summary>
            public void SetSpeed(float speed)
            {
                uint id = GetRenderObjectID();
                if (id != MyRenderProxy.RENDER_ID_UNASSIGNED)
                {
                    FloatData.Update<TComponent>(id, speed);
                }
            }

            // if added to 3x3 rotor head will not move to block since OnParentedAdded happens after that. 
            public override void OnParented()
            {
                base.OnParented();
                MyEntity ent = MyEntities.GetEntityById(Entity.EntityId, false);
                if (ent != null)
                {
                    if (MyEntity.GetCubeBlockParent(ent) is MyCubeBlock block)
                    {
                        // Requesting the owning block's before-next-frame update again gives it
                        // another pass once this subpart is parented.
                        block.NeedsUpdate |= MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
                    }
                }
            }
        }
    }
}
