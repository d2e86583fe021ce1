// Engine stand-in: what keeps a lighting logic's settings in sync (the lighting component).
namespace Sandbox.Game.Entities.Interfaces
{
    public partial interface IMyLightingLogicSync
    {
    }
}
