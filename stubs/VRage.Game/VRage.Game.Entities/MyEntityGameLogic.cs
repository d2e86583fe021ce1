// Engine stand-in: the game logic of an entity, made from the entity's builder.
using VRage.Game.Components;

namespace VRage.Game.Entities
{
    public abstract partial class MyEntityGameLogic : MyGameLogicComponent
    {
    }
}
