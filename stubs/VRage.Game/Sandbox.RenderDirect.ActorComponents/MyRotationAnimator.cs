// Engine stand-in: the render-side animator that turns a subpart about an axis.
using VRage.Render.Scene.Components;
using VRageMath;

namespace Sandbox.RenderDirect.ActorComponents
{
    public partial class MyRotationAnimator : MyRenderDirectComponent
    {
        public enum RotationAxis
        {
            X,
            Y,
            Z
        }

        // The rotation a rotation animator started from.
        public Matrix? OriginalRotation { get; set; }
    }
}
