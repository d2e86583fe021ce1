// Engine stand-in: a character's life, radio, walking and animation events (nothing moves or animates here).
using Sandbox.Game.Entities.Cube;

namespace Sandbox.Game.Entities.Character
{
    public partial class MyCharacter
    {
        public bool IsDead { get; set; }

        public MyRadioBroadcaster RadioBroadcaster { get; } = new MyRadioBroadcaster();

        public void Walk() { }

        public void TriggerCharacterAnimationEvent(string eventName, bool sync, string[] layers = null) { }
    }
}
