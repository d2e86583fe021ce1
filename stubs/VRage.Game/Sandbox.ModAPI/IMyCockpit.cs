// Engine stand-in: the mod interface of a cockpit.
using System;
using VRage.Game.ModAPI;

namespace Sandbox.ModAPI
{
    public partial interface IMyCockpit : IMyTerminalBlock
    {
        bool IsOccupied { get; }

        IMyCharacter Pilot { get; }

        IMyCharacter LastPilot { get; }

        event Action<IMyCockpit> IsOccupiedChanged;
    }
}
