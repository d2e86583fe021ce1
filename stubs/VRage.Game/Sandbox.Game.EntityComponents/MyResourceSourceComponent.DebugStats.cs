// Engine stand-in: the electricity a source has left.
namespace Sandbox.Game.EntityComponents
{
    public partial class MyResourceSourceComponent
    {
        public float RemainingCapacity => RemainingCapacityByType(MyResourceDistributorComponent.ElectricityId);
    }
}
