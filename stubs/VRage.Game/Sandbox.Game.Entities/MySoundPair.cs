// Engine stand-in: a sound cue by name.
namespace Sandbox.Game.Entities
{
    public partial class MySoundPair
    {
        public MySoundPair(string cueName, bool useLog = true) { }
    }
}
