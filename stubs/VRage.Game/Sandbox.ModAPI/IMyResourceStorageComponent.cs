// Engine stand-in: the mod interface of a block's resource storage (such as a farm plot's water).
using System;

namespace Sandbox.ModAPI
{
    public partial interface IMyResourceStorageComponent : Ingame.IMyResourceStorageComponent
    {
        double FilledRatio { get; }

        float ResourceCapacity { get; }

        Action<IMyResourceStorageComponent, double, double> FilledRatioChanged { get; set; }

        void ChangeFilledRatio(double newFilledRatio, bool updateSync);
    }
}
