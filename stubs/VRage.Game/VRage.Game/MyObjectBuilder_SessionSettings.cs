// Engine stand-in: the settings of a session (saved in the world file).
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_SessionSettings : MyObjectBuilder_Base
    {
        public int GridStorageMaxPerPlayer = 10;
        public int GridStorageQueueLimit = 5;
        public float GridStorageMinutesPerPCU = 0.01f;
        public float GridStorageRetrievalTimeMultiplier = 1f;
        public float GridStorageRetrievalTimeMinMinutes = 1f;
        public float GridStorageRetrievalTimeMaxMinutes = 30f;
        public float GridStorageExpediteCostPerSecond = 10f;
        public float GridStorageExpediteFactor = 1f;
        public bool GridStorageAllowsInventory = true;
        public bool TemporaryContainers = true;
    }
}
