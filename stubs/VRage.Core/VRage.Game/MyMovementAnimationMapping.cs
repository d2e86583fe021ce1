// Engine stand-in: a character animation named by a definition (the farm plot's harvest animation).
namespace VRage.Game
{
    public partial class MyMovementAnimationMapping
    {
    }
}
