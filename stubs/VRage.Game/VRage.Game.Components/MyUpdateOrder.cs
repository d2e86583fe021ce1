// Engine stand-in: when a session component is updated in a frame.
using System;

namespace VRage.Game.Components
{
    [Flags]
    public enum MyUpdateOrder
    {
        NoUpdate = 0,
        BeforeSimulation = 1,
        Simulation = 2,
        AfterSimulation = 4,
    }
}
