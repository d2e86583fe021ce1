// Engine stand-in: the mod interface of a power producer.
using System;

namespace Sandbox.ModAPI
{
    public partial interface IMyPowerProducer : IMyFunctionalBlock
    {
        float CurrentOutputRatio { get; }

        event Action<IMyPowerProducer, float, float> CurrentOutputRatioChanged;
    }
}
