// Engine stand-in: an entity component that asks for update calls by its NeedsUpdate flags.
using VRage.Game.Components;

namespace Sandbox.Game.EntityComponents
{
    public abstract partial class MyUpdatingEntityComponent : MyGameLogicComponent
    {
    }
}
