// Engine stand-in: creates particle effects and keeps those not stopped (nothing is drawn offline).
using VRageMath;

namespace VRage.Game
{
    public static partial class MyParticlesManager
    {
        public static readonly System.Collections.Generic.List<MyParticleEffect> Effects = new System.Collections.Generic.List<MyParticleEffect>();

        public static bool TryCreateParticleEffect(string effectName, ref MatrixD effectMatrix, ref Vector3D worldPosition, uint parentId, out MyParticleEffect effect)
        {
            effect = new MyParticleEffect { Name = effectName, WorldMatrix = effectMatrix };
            Effects.Add(effect);
            return true;
        }
    }

    public partial class MyParticleEffect
    {
        public float UserScale { get; set; }

        public string Name { get; set; }

        public MatrixD WorldMatrix { get; set; }

        public void Stop(bool instant = true) => MyParticlesManager.Effects.Remove(this);
    }
}
