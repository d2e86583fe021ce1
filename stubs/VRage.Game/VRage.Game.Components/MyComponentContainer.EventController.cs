// Engine stand-in: a component container is what components are set into.
using VRage.Game.Components.Interfaces;

namespace VRage.Game.Components
{
    public partial class MyComponentContainer : IMyComponentContainer
    {
    }
}
