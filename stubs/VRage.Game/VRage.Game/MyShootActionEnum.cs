// Engine stand-in: the shoot actions of a controlled entity.
namespace VRage.Game
{
    public enum MyShootActionEnum
    {
        PrimaryAction, SecondaryAction,
    }
}
