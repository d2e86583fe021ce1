// Engine stand-in: the mod interface of a block part that receives signals on a channel.
using System;
using Sandbox.Common.ObjectBuilders;

namespace Sandbox.ModAPI
{
    public partial interface IMySignalReceiverEntityComponent
    {
        MyTransponderRelationFilter AllowSignalsFrom { get; set; }

        event Action<int> SignalReceived;

        event Action<int> TriggeredBySignal;

        bool Receive(long signalSenderOwnerPlayerId, int incomingChannelId);
    }
}
