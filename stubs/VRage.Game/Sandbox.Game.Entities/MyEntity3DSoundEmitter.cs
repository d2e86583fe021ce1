// Engine stand-in: plays sounds at an entity; there is no sound offline.
namespace Sandbox.Game.Entities
{
    public partial class MyEntity3DSoundEmitter
    {
        public void PlaySound(MySoundPair soundId, bool stopPrevious = false) { }
    }
}
