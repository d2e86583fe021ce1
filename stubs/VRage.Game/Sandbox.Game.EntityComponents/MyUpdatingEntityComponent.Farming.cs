// Engine stand-in: an updating component raises network events of its own (it is its own event owner).
using VRage.Network;

namespace Sandbox.Game.EntityComponents
{
    public abstract partial class MyUpdatingEntityComponent : IMyEventOwner
    {
    }
}
