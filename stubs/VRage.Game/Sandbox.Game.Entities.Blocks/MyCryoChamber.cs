// Engine stand-in: a cryo chamber (a cockpit that keeps its user).
namespace Sandbox.Game.Entities.Blocks
{
    public partial class MyCryoChamber : MyCockpit
    {
    }
}
