// Engine stand-in: the data that sets up a translation animator.
using VRageMath;

namespace VRageRender.Messages
{
    public partial class MyTranslationAnimatorInitData
    {
        public float SpinUpSpeed;
        public float Speed;
        public float DesiredPosition;
        public Base6Directions.Direction TranslationAxis;
        public bool SkipToDesiredPosition;
        public Matrix? BaseRelativeTransform;
    }
}
