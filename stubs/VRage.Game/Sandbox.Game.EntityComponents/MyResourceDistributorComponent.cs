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

        // A grid's power state (a world or a test sets it; a change between power and none is told to the grid) and the conveyor end of a block.
        private MyResourceStateEnum m_resourceState = MyResourceStateEnum.Ok;

        internal System.Action<bool> PoweredChanged;

        public MyResourceStateEnum ResourceState
        {
            get => m_resourceState;
            set
            {
                bool wasPowered = m_resourceState != MyResourceStateEnum.NoPower;
                m_resourceState = value;
                if (wasPowered != (value != MyResourceStateEnum.NoPower))
                    PoweredChanged?.Invoke(!wasPowered);
            }
        }

        public MyResourceStateEnum ResourceStateByType(MyDefinitionId typeId, bool withRecompute = true, MyCubeGrid grid = null) => ResourceState;

        public void ConveyorSystem_OnPoweredChanged() { }

        public static IMyConveyorEndpointBlock GetConveyorEndpointBlock(MyEntity entity) => entity?.Components.Get<IMyConveyorEndpointBlock>();
    }
}
