// Engine stand-in: the mod interface of a character.
using VRage.ModAPI;
using VRage.Utils;

namespace VRage.Game.ModAPI
{
    public partial interface IMyCharacter : IMyEntity
    {
        void DoDamage(float damage, MyStringHash damageType, bool sync, long attackerId = 0);
    }
}
