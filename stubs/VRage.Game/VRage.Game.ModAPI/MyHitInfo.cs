// Engine stand-in: where a hit struck (nothing is read from it here).
namespace VRage.Game.ModAPI
{
    public partial struct MyHitInfo
    {
    }
}
