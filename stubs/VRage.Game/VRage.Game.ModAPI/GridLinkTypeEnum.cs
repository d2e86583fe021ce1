// Engine stand-in: the kinds of link between grids.

namespace VRage.Game.ModAPI
{
    public enum GridLinkTypeEnum
    {
        Logical,
        Physical,
        Mechanical
    }
}
