// Engine stand-in: the mod interface of a rotor or hinge.
using System;

namespace Sandbox.ModAPI
{
    public partial interface IMyMotorStator : IMyMechanicalConnectionBlock
    {
        /// <summary>The angle in radians.</summary>
        float Angle { get; }

        event Action<IMyMotorStator, float, float> AngleChanged;
    }
}
