// Engine stand-in: the states of a connector.

namespace Sandbox.ModAPI.Ingame
{
    public enum MyShipConnectorStatus
    {
        Unconnected,
        Connectable,
        Connected
    }
}
