// Engine stand-in: the render-side animator that slides a subpart along an axis, from its original place.
using VRage.Render.Scene.Components;
using VRageMath;

namespace Sandbox.RenderDirect.ActorComponents
{
    public partial class MyTranslationAnimator : MyRenderDirectComponent
    {
        public Matrix? OriginalTransform { get; set; }
    }
}
