// Engine stand-in: the builder of a landing gear: its lock mode (unlocked, ready to lock or locked).
using SpaceEngineers.Game.ModAPI.Ingame;
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_LandingGear : MyObjectBuilder_FunctionalBlock
    {
        public LandingGearMode LockMode;
    }
}
