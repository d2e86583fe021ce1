// Engine stand-in: how two players relate.
namespace VRage.Game
{
    public enum MyRelationsBetweenPlayers
    {
        Self, Allies, Neutral, Enemies,
    }
}
