// Engine stand-in: the pirates; they have no identity here.
namespace Sandbox.Game.World
{
    public partial class MyPirateAntennas
    {
        public static long GetPiratesId() => 0;
    }
}
