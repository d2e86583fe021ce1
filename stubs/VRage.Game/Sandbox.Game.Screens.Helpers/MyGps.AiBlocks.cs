// Engine stand-in: the hash of a GPS point (see MyGps).
namespace Sandbox.Game.Screens.Helpers
{
    public partial class MyGps
    {
        public int CalculateHash() => Hash;
    }
}
