// Engine stand-in: ids of other objects than entities (contracts and their conditions) come from the same counter.
namespace VRage.Game.Entity
{
    public static partial class MyEntityIdentifier
    {
        public enum ID_OBJECT_TYPE
        {
            ENTITY,
            CONTRACT,
            CONTRACT_CONDITION,
            ENCOUNTER
        }

        public enum ID_ALLOCATION_METHOD
        {
            RANDOM,
            SERIAL_START_WITH_1
        }

        public static long AllocateId(ID_OBJECT_TYPE objectType, ID_ALLOCATION_METHOD generationMethod = ID_ALLOCATION_METHOD.RANDOM) => AllocateId();
    }
}
