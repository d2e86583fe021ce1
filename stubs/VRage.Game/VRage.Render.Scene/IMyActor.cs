// Engine stand-in: a render-side actor as game code sees it.
namespace VRage.Render.Scene
{
    public partial interface IMyActor
    {
    }
}
