// Engine stand-in: the power grid's resource types.
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Game.EntityComponents
{
    public partial class MyResourceDistributorComponent
    {
        public static readonly MyDefinitionId ElectricityId = new MyDefinitionId(typeof(MyObjectBuilder_GasProperties), "Electricity");
    }
}
