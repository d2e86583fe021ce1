// Engine stand-in: the mod interface of a gas tank.
using System;

namespace Sandbox.ModAPI
{
    public partial interface IMyGasTank : IMyFunctionalBlock
    {
        double FilledRatio { get; }

        event Action<IMyGasTank, double, double> FilledRatioChanged;
    }
}
