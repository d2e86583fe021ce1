// Engine stand-in: a camera: where it is and where it looks.
using VRageMath;

namespace VRage.Game.Utils
{
    public partial class MyCamera
    {
        public MatrixD WorldMatrix { get; set; } = MatrixD.Identity;

        public Vector3D Position => WorldMatrix.Translation;

        public Vector3 ForwardVector => (Vector3)WorldMatrix.Forward;
    }
}
