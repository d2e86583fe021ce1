// Engine stand-in: a component of a render-side actor (an animator).
namespace VRage.Render.Scene.Components
{
    public abstract partial class MyRenderDirectComponent
    {
    }
}
