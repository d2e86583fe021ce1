// Engine stand-in: the intercept attack pattern of the offensive combat block.
using System;

namespace Sandbox.ModAPI
{
    public partial interface IMyOffensiveCombatIntercept : IMyAttackPatternComponent
    {
        event Action<IMyOffensiveCombatIntercept> OnGuidanceTypeValueChanged;
    }
}
