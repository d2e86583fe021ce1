// Engine stand-in: the data that turns a rotation animator to an end between limits.
using VRageMath;

namespace VRageRender.Messages
{
    public partial class MyRotationAnimatorInitData
    {
        public bool ReveseRotationDirection;
        public float DesiredState;
        public float MinTransformAdjust;
        public float MaxTransformAdjust;
        public Matrix? OriginalRotation;
    }
}
