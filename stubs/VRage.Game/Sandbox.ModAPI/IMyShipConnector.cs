// Engine stand-in: the mod interface of a connector.
using System;
using Sandbox.ModAPI.Ingame;

namespace Sandbox.ModAPI
{
    public partial interface IMyShipConnector : IMyFunctionalBlock
    {
        bool IsConnected { get; }

        MyShipConnectorStatus Status { get; }

        event Action<IMyShipConnector> IsConnectedChanged;

        event Action<IMyShipConnector> AttachFinished;

        event Action<IMyShipConnector> DetachFinished;
    }
}
