// Engine stand-in: a functional block as scripts see it.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyFunctionalBlock
    {
    }
}
