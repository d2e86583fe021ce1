// Engine stand-in: a component container is what components are set into.

namespace VRage.Game.Components
{
    public partial class MyComponentContainer : IMyComponentContainer
    {
    }
}
