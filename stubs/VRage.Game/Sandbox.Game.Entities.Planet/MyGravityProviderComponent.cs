// Engine stand-in: the natural gravity of a planet: how far it reaches.
using VRage.Game.Components;

namespace Sandbox.Game.Entities.Planet
{
    public partial class MyGravityProviderComponent : MyEntityComponentBase
    {
        public float GravityLimit { get; set; }

        public override string ComponentTypeDebugString => nameof(MyGravityProviderComponent);
    }
}
