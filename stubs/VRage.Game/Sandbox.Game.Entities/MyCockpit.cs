// Engine stand-in: a cockpit, by its definition pressurized or not.
using Sandbox.Definitions;

namespace Sandbox.Game.Entities
{
    public partial class MyCockpit : MyCubeBlock
    {
        public new MyCockpitDefinition BlockDefinition => base.BlockDefinition as MyCockpitDefinition ?? new MyCockpitDefinition();
    }
}
