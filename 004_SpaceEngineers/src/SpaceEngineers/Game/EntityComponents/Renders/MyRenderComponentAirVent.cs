/*
 * Keeps an air vent's subpart animation in step with a speed value on the render side. The generic
 * subpart component caches the latest speed and forwards it to the render-side component of type
 * TComponent through FloatData.Update. It does so only after OnParented has run and only when a
 * render object exists. The wall-fan variant first sends rotation-animator init data with its
 * spin-up and spin-down speeds, then runs the base parenting step that enables speed updates.
 */
using Sandbox.Game.Entities;
using Sandbox.Game.EntityComponents.Renders;
using Sandbox.RenderDirect.ActorComponents;
using VRage.Game.Entity;
using VRage.Render.Scene.Components;
using VRageRender.Messages;

namespace SpaceEngineers.Game.EntityComponents.Renders
{
    public class MyRenderComponentAirVent : MyRenderComponentCubeBlockWithParentedSubpart
    {

        public MyRenderComponentAirVent()
        {
        }

        public class MyAirVentSubpartRenderComponent<TComponent> : MyParentedSubpartRenderComponent where TComponent : MyRenderDirectComponent
        {
            private float m_speed;
            private bool m_animatorInitialized;

            public void SetSpeed(float speed)
            {
                // An unchanged speed sends nothing, but a new value is always stored, so a speed
                // set before parenting is still delivered later.
                if (speed != m_speed)
                {
                    m_speed = speed;
                    SendSpeed();
                }
            }

            private void SendSpeed()
            {
                // Until OnParented runs, the speed is only cached, and OnParented then sends the
                // latest value.
                if (!m_animatorInitialized)
                    return;

                var renderObjectId = GetRenderObjectID();
                // uint.MaxValue means there is no render object yet, so nothing is sent.
                if (renderObjectId != uint.MaxValue)
                {
                    FloatData.Update<TComponent>(renderObjectId, m_speed);
                }
            }

            public override void OnParented()
            {
                base.OnParented();
                m_animatorInitialized = true;
                SendSpeed();
            }
        }

        public class MyWallFanRenderComponent : MyAirVentSubpartRenderComponent<MyRotationAnimator>
        {
            public float SpinUpSpeed;
            public float SpinDownSpeed;

            public override void OnParented()
            {
                // On a preview grid the early return also skips base.OnParented, so
                // m_animatorInitialized stays false and no speed is ever sent.
                if (((MyEntity)(MyCubeGrid)Entity.Parent.Parent).IsPreview)
                {
                    return;
                }

                // The init message goes out before base.OnParented, so the animator's setup is
                // sent ahead of the first speed update.
                VRageRender.MyRenderProxy.UpdateRenderComponent<MyRotationAnimatorInitData, MyWallFanRenderComponent>(GetRenderObjectID(), this, (message, thiz) =>
                {
                    MyRotationAnimatorInitData.Clear(ref message);
                    message.SpinUpSpeed = thiz.SpinUpSpeed;
                    message.SpinDownSpeed = thiz.SpinDownSpeed;
                    message.CustomAxis = VRageMath.Vector3.Zero;
                    message.RotationAxis = default(MyRotationAnimator.RotationAxis);
                    message.RotationDynamicDirectionOverrideDirection = null;
                });
                base.OnParented();
            }
        }
    }
}
