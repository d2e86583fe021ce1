// Engine stand-in: an entity component that may raise network events of its own (it is its own event owner).
using VRage.Game.Components;
using VRage.Network;

namespace Sandbox.Game.EntityComponents
{
    public abstract partial class MyEventProxyEntityComponent : MyEntityComponentBase, IMyEventOwner
    {
    }
}
