// Engine stand-in: where an actor is.
using VRageMath;

namespace VRage.Render.Scene
{
    public partial interface IMyActor
    {
        MatrixD WorldMatrix { get; }
    }
}
