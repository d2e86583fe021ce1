// Engine stand-in: a component of a subtype (several of one type may sit on an entity).
using VRage.Utils;

namespace VRage.Game.Components
{
    public partial interface IMySubtypedComponent
    {
        MyStringHash SubType { get; }
    }
}
