// Engine stand-in: an entity's matrix relative to its parent.
using VRageMath;

namespace VRage.Game.Components
{
    public partial class MyPositionComponentBase
    {
        public MatrixD LocalMatrix { get; set; } = MatrixD.Identity;
    }
}
