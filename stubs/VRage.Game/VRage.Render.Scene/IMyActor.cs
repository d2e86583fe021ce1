// Engine stand-in: a render-side actor as game code sees it.
using VRageMath;

namespace VRage.Render.Scene
{
    public interface IMyActor
    {
        MatrixD WorldMatrix { get; }
    }
}
