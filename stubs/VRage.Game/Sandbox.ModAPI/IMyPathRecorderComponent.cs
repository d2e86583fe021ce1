// Engine stand-in: the mod interface of the path recorder component.
namespace Sandbox.ModAPI
{
    public partial interface IMyPathRecorderComponent { }
}
