// Engine stand-in: an entity component that asks for update calls by its NeedsUpdate flags and may raise network events of its own.
using VRage.Game.Components;
using VRage.Network;

namespace Sandbox.Game.EntityComponents
{
    public abstract partial class MyUpdatingEntityComponent : MyGameLogicComponent, IMyEventOwner
    {
    }
}
