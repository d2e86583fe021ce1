// Engine stand-in: the mod interface of a block part that holds a signal channel.
namespace Sandbox.ModAPI
{
    public partial interface IMySignalChannelProvider
    {
        int Channel { get; set; }
    }
}
