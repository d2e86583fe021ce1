// Engine stand-in: the power grid's resource types.
using Sandbox.Game.Entities;
using Sandbox.Game.GameSystems.Conveyors;
using VRage.Game;
using VRage.Game.Entity;
using VRage.ObjectBuilders;

namespace Sandbox.Game.EntityComponents
{
    public partial class MyResourceDistributorComponent
    {
        public static readonly MyDefinitionId ElectricityId = new MyDefinitionId(typeof(MyObjectBuilder_GasProperties), "Electricity");

        // A grid's power state (a world or a test sets it) and the conveyor end of a block.
        public MyResourceStateEnum ResourceState { get; set; } = MyResourceStateEnum.Ok;

        public MyResourceStateEnum ResourceStateByType(MyDefinitionId typeId, bool withRecompute = true, MyCubeGrid grid = null) => ResourceState;

        public void ConveyorSystem_OnPoweredChanged() { }

        public static IMyConveyorEndpointBlock GetConveyorEndpointBlock(MyEntity entity) => entity?.Components.Get<IMyConveyorEndpointBlock>();
    }
}
