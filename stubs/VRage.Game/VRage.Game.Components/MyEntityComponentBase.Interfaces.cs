// Engine stand-in: an entity component is an IMyEntityComponentBase (see MyEntityComponentBase).
using VRage.Game.Components.Interfaces;

namespace VRage.Game.Components
{
    public abstract partial class MyEntityComponentBase : IMyEntityComponentBase
    {
    }
}
