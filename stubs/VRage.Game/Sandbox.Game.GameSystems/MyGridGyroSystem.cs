// Engine stand-in: a grid's gyroscopes: how many there are and the torque asked of them.
using System;
using VRageMath;

namespace Sandbox.Game.GameSystems
{
    public partial class MyGridGyroSystem
    {
        private int m_gyroCount;

        public event Action<int> GyroCountChanged;

        public Vector3 ControlTorque { get; set; }

        public int GyroCount
        {
            get => m_gyroCount;
            set { m_gyroCount = value; GyroCountChanged?.Invoke(value); }
        }
    }
}
