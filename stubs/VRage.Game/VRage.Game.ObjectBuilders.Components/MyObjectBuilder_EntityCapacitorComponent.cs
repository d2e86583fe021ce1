// Engine stand-in: the builder of a block's capacitor component: its stored power ratio (0 empty, 1 full).
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;

namespace VRage.Game.ObjectBuilders.Components
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_EntityCapacitorComponent : MyObjectBuilder_ComponentBase
    {
        public float StoredPowerRatio;
    }
}
