// Engine stand-in: a door: opened or closed at once (no animation) by a test or the game; each change is raised.
using System;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game.Entities.Cube;
using Sandbox.ModAPI;
using Sandbox.ModAPI.Ingame;

namespace Sandbox.Game.Entities
{
    [MyCubeBlockType(typeof(MyObjectBuilder_Door))]
    public partial class MyDoor : MyFunctionalBlock, Sandbox.ModAPI.IMyDoor
    {
        private bool m_open;

        public bool Open
        {
            get => m_open;
            set
            {
                if (m_open == value)
                    return;
                m_open = value;
                (value ? OnDoorOpened : OnDoorClosed)?.Invoke(this);
            }
        }

        public DoorStatus Status => m_open ? DoorStatus.Open : DoorStatus.Closed;

        public event Action<Sandbox.ModAPI.IMyDoor> OnDoorOpened;

        public event Action<Sandbox.ModAPI.IMyDoor> OnDoorClosed;
    }
}
