// Engine stand-in: a connector: its status (unconnected, ready to connect, connected) comes from the world or is set by the host's driver (as
// the engine's physics or a player would) or a test. Each change of its connected state is raised, an attach finishes when it connects and a
// detach when it disconnects; it saves its status.
using System;
using Sandbox.Game.Entities.Cube;
using Sandbox.ModAPI;
using Sandbox.ModAPI.Ingame;
using VRage.Game;
using IMyShipConnector = Sandbox.ModAPI.IMyShipConnector;

namespace Sandbox.Game.Entities.Blocks
{
    [MyCubeBlockType(typeof(MyObjectBuilder_ShipConnector))]
    public partial class MyShipConnector : MyFunctionalBlock, IMyShipConnector
    {
        private MyShipConnectorStatus m_status;

        public MyShipConnectorStatus Status
        {
            get => m_status;
            set
            {
                if (m_status == value)
                    return;
                bool wasConnected = IsConnected;
                m_status = value;
                if (IsConnected == wasConnected)
                    return;
                IsConnectedChanged?.Invoke(this);
                (IsConnected ? AttachFinished : DetachFinished)?.Invoke(this);
            }
        }

        public bool IsConnected => m_status == MyShipConnectorStatus.Connected;

        public event Action<IMyShipConnector> IsConnectedChanged;

        public event Action<IMyShipConnector> AttachFinished;

        public event Action<IMyShipConnector> DetachFinished;

        public override void Init(MyObjectBuilder_CubeBlock builder, MyCubeGrid cubeGrid)
        {
            base.Init(builder, cubeGrid);
            m_status = (builder as MyObjectBuilder_ShipConnector)?.Status ?? MyShipConnectorStatus.Unconnected;
        }

        public override MyObjectBuilder_CubeBlock GetObjectBuilderCubeBlock(bool copy = false)
        {
            MyObjectBuilder_CubeBlock builder = base.GetObjectBuilderCubeBlock(copy);
            if (builder is MyObjectBuilder_ShipConnector connector)
                connector.Status = Status;
            return builder;
        }
    }
}
