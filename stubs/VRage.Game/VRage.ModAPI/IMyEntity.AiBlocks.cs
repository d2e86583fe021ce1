// Engine stand-in: an entity's physics, as mods see it (see IMyEntity).
using VRage.Game.Components;

namespace VRage.ModAPI
{
    public partial interface IMyEntity
    {
        MyPhysicsComponentBase Physics { get; }
    }
}
