// Engine stand-in: the render-side animator that moves a subpart at random.
using VRage.Render.Scene.Components;

namespace Sandbox.RenderDirect.ActorComponents
{
    public partial class MyRandomMovementAnimator : MyRenderDirectComponent
    {
    }
}
