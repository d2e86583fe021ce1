// Engine stand-in: the data of a group of physically joined grids.
namespace Sandbox.Game.Entities
{
    public partial class MyGridPhysicalGroupData
    {
    }
}
