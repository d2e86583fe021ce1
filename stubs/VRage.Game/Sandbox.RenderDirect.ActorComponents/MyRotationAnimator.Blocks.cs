// Engine stand-in: the rotation a rotation animator started from.
using VRageMath;

namespace Sandbox.RenderDirect.ActorComponents
{
    public partial class MyRotationAnimator
    {
        public Matrix? OriginalRotation { get; set; }
    }
}
