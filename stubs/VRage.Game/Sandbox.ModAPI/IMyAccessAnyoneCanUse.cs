// Engine stand-in: the mod interface of a block's "anyone can use" access setting.
namespace Sandbox.ModAPI
{
    public partial interface IMyAccessAnyoneCanUse
    {
        bool AnyoneCanUse { get; }
    }
}
