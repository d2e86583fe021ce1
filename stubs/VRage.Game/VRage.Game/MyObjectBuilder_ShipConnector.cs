// Engine stand-in: the builder of a connector: whether it is unconnected, ready to connect or connected.
using Sandbox.ModAPI.Ingame;
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_ShipConnector : MyObjectBuilder_FunctionalBlock
    {
        public MyShipConnectorStatus Status;
    }
}
