// Engine stand-in: a character's optional stats (null when its stats have none of the kind).
using Sandbox.Game.Entities;

namespace Sandbox.Game.Components
{
    public partial class MyCharacterStatComponent
    {
        public MyEntityStat Food => TryGetStat(FOOD_ID, out MyEntityStat stat) ? stat : null;

        public MyEntityStat Radiation => TryGetStat(RADIATION_ID, out MyEntityStat stat) ? stat : null;

        public MyEntityStat RadiationImmunity => TryGetStat(RADIATION_IMMUNITY_ID, out MyEntityStat stat) ? stat : null;
    }
}
