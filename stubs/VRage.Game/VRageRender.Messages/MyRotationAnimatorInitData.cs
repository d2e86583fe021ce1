// Engine stand-in: the data that sets up a rotation animator.
using Sandbox.RenderDirect.ActorComponents;
using VRage.ModAPI;
using VRageMath;

namespace VRageRender.Messages
{
    public class MyRotationAnimatorInitData
    {
        public MyRotationAnimator.RotationAxis RotationAxis;
        public Vector3 CustomAxis;
        public MyBlockOrientation Orientation;
        public bool? RotationDynamicDirectionOverrideDirection;
        public IMyEntity RelatedEntity;
        public float Speed;
        public bool SkipToFinalPosition;
        public float SpinUpSpeed;
        public float SpinDownSpeed;

        /// <summary>Resets every field of the data to its default.</summary>
        public static void Clear(ref MyRotationAnimatorInitData data)
        {
            data.RotationAxis = default;
            data.CustomAxis = default;
            data.Orientation = default;
            data.RotationDynamicDirectionOverrideDirection = null;
            data.RelatedEntity = null;
            data.Speed = data.SpinUpSpeed = data.SpinDownSpeed = 0f;
            data.SkipToFinalPosition = false;
        }

        public bool ReveseRotationDirection;
        public float DesiredState;
        public float MinTransformAdjust;
        public float MaxTransformAdjust;
        public Matrix? OriginalRotation;
    }
}
