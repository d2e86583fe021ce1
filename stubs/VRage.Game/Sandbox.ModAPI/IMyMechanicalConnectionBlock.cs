// Engine stand-in: the mod interface of a block with a top part (rotor, hinge, piston).
using System;
using VRage.Game.ModAPI;

namespace Sandbox.ModAPI
{
    public partial interface IMyMechanicalConnectionBlock : IMyFunctionalBlock
    {
        IMyCubeGrid TopGrid { get; }

        IMyCubeBlock Top { get; }

        event Action<IMyMechanicalConnectionBlock> OnAttachedChanged;
    }
}
