// Engine stand-in: a grid's physics, thrust and power switch (see MyCubeGrid).
using System;
using System.Collections.Generic;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using VRage.Game.ModAPI;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid
    {
        public MyGridPhysics Physics { get; set; } = new MyGridPhysics();

        public MyEntityThrustComponent EntityThrustComponent => Components.Get<MyEntityThrustComponent>();

        public bool IsPowerSwitchOn { get; set; } = true;

        public void GetConnectedGrids(GridLinkTypeEnum type, Action<MyCubeGrid> collector)
        {
            foreach (MyCubeGrid grid in GetConnectedGrids(type))
                collector(grid);
        }
    }
}
