// Engine stand-in: who may join a game.
namespace VRage.Game
{
    public enum MyOnlineModeEnum
    {
        OFFLINE,
        PRIVATE,
        FRIENDS,
        PUBLIC
    }
}
