// Engine stand-in: a grid's physics, mass, thrust, power switch and connections (see MyCubeGrid).
using System;
using System.Collections.Generic;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using VRage.Game.ModAPI;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid
    {
        public new MyGridPhysics Physics { get; set; } = new MyGridPhysics();

        public event Action<MyCubeGrid, GridLinkTypeEnum> OnConnectionChangeCompleted;
        public event Action<IMyCharacter> OnTargetLocked;

        /// <summary>How many locks are on the grid, which a world or a test sets.</summary>
        public int LockedByCount { get; set; }

        public float GetCurrentMass() => Physics?.Mass ?? 0f;

        public MyEntityThrustComponent EntityThrustComponent => Components.Get<MyEntityThrustComponent>();

        public bool IsPowerSwitchOn { get; set; } = true;

    }

    public static partial class MyCubeGridExtensions
    {
        public static void GetConnectedGrids(this MyCubeGrid self, GridLinkTypeEnum type, Action<MyCubeGrid> collector)
        {
            foreach (MyCubeGrid grid in self.GetConnectedGrids(type))
                collector(grid);
        }
    }
}
