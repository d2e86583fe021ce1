// Engine stand-in: a block's target locking (a turret or an AI block); it reports distances as a character's does.
namespace Sandbox.Game.EntityComponents
{
    public partial class MyTargetLockingBlockComponent : MyTargetLockingComponent
    {
    }
}
