// Engine stand-in: the mod interface of a door.
using System;
using Sandbox.ModAPI.Ingame;

namespace Sandbox.ModAPI
{
    public partial interface IMyDoor : IMyFunctionalBlock
    {
        DoorStatus Status { get; }

        bool Open { get; }

        event Action<IMyDoor> OnDoorOpened;

        event Action<IMyDoor> OnDoorClosed;
    }
}
