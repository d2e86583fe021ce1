// Engine stand-in: the mod interface of an emotion controller.
namespace Sandbox.ModAPI
{
    public partial interface IMyEmotionControllerBlock : Ingame.IMyEmotionControllerBlock, IMyFunctionalBlock
    {
    }
}
