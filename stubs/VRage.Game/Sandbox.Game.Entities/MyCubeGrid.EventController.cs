// Engine stand-in: a grid's speed and natural gravity (set by a world or a test, each change raised), its owners, links and block events; a grid is its own logical group.
using System;
using System.Collections.Generic;
using Sandbox.Game.Entities.Cube;
using VRage.Game.ModAPI;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid : IMyCubeGrid
    {
        private float m_speed;
        private Vector3 m_naturalGravity;

        public float Speed
        {
            get => m_speed;
            set
            {
                m_speed = value;
                SpeedChanged?.Invoke(this);
            }
        }

        public Vector3 NaturalGravity
        {
            get => m_naturalGravity;
            set
            {
                m_naturalGravity = value;
                OnNaturalGravityChanged?.Invoke(this);
            }
        }

        public List<long> BigOwners { get; } = new List<long>();

        public bool IsBlockTrasferInProgress { get; set; }

        public bool HasMechanicalBlocksWaitingOnAttachUpdate { get; set; }

        public event Action<IMyCubeGrid> SpeedChanged;

        public event Action<IMyCubeGrid> OnNaturalGravityChanged;

        public event Action<MySlimBlock> OnBlockAdded;

        public event Action<MySlimBlock> OnBlockRemoved;

        public event Action<MyCubeGrid, GridLinkTypeEnum> OnConnectionChanged;

        event Action<IMySlimBlock> IMyCubeGrid.OnBlockAdded { add { } remove { } }

        event Action<IMySlimBlock> IMyCubeGrid.OnBlockRemoved { add { } remove { } }

        public bool IsInSameLogicalGroupAs(IMyCubeGrid other) => other == this;

        public List<MyCubeGrid> GetConnectedGrids(GridLinkTypeEnum type, List<MyCubeGrid> output = null) => new List<MyCubeGrid> { this };
    }
}
