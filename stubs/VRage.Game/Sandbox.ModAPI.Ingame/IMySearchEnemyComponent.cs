// Engine stand-in: the enemy search of a combat block, as scripts see it.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMySearchEnemyComponent { }
}
