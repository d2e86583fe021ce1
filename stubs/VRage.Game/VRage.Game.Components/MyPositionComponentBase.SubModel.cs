// Engine stand-in: an entity's scale and its matrix relative to its parent.
using VRageMath;

namespace VRage.Game.Components
{
    public partial class MyPositionComponentBase
    {
        public float? Scale { get; set; }

        public void SetLocalMatrix(ref Matrix localMatrix) => LocalMatrix = (MatrixD)localMatrix;
    }
}
