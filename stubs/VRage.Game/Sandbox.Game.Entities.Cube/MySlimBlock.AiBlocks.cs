// Engine stand-in: whether a block is functional, and who hears when that changes (see MySlimBlock).
using System;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MySlimBlock
    {
        public bool IsFunctional => ComponentStack.IsFunctional;

        public event Action<MySlimBlock> IsFunctionalChanged;

        public void SubscribeForIsFunctionalChanged(Action<MySlimBlock> handler) => IsFunctionalChanged += handler;

        public void UnsubscribeFromIsFunctionalChanged(Action<MySlimBlock> handler) => IsFunctionalChanged -= handler;
    }
}
