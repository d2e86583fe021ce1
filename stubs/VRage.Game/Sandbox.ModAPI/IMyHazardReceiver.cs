// Engine stand-in: what takes exposure from hazard sources (a character's stats).
using VRage.ModAPI;
using VRage.Utils;
using VRageMath;

namespace Sandbox.ModAPI
{
    public partial interface IMyHazardReceiver
    {
        Vector3D GetPosition();

        IMyEntity GetEntity();

        bool CanBeAffected();

        void Apply(float amount, MyStringHash statId, MyStringHash damageType);
    }
}
