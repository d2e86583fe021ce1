// Engine stand-in: creates particle effects; nothing is drawn offline, so none is made.
using VRageMath;

namespace VRage.Game
{
    public static partial class MyParticlesManager
    {
        public static bool TryCreateParticleEffect(string effectName, ref MatrixD effectMatrix, ref Vector3D worldPosition, uint parentId, out MyParticleEffect effect)
        {
            effect = null;
            return false;
        }
    }

    public partial class MyParticleEffect
    {
        public float UserScale { get; set; }
    }
}
