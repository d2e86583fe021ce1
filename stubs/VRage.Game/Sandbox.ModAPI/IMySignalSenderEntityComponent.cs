// Engine stand-in: the mod interface of a block part that sends signals.
namespace Sandbox.ModAPI
{
    public partial interface IMySignalSenderEntityComponent
    {
        void SendSignal(int? channelId = null);
    }
}
