// Engine stand-in: the in-game script interface of an emotion controller.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyEmotionControllerBlock : IMyFunctionalBlock
    {
    }
}
