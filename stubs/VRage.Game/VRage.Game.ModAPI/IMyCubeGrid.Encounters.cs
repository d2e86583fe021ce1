// Engine stand-in: whether a grid is static, and when that changes.
using System;

namespace VRage.Game.ModAPI
{
    public partial interface IMyCubeGrid
    {
        bool IsStatic { get; }

        event Action<IMyCubeGrid, bool> OnIsStaticChanged;
    }
}
