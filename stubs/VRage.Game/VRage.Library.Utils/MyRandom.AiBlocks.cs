// Engine stand-in: a random double in [0, 1) (see MyRandom).
namespace VRage.Library.Utils
{
    public partial class MyRandom
    {
        public double NextDouble() => m_random.NextDouble();
    }
}
