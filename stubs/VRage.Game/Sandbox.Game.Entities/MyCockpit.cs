// Engine stand-in: a cockpit, by its definition pressurized or not.
using Sandbox.Definitions;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.World;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Game.Entities
{
    [MyCubeBlockType(typeof(MyObjectBuilder_Cockpit))]
    public partial class MyCockpit : MyCubeBlock, IMyControllableEntity
    {
        public new MyCockpitDefinition BlockDefinition => base.BlockDefinition as MyCockpitDefinition ?? new MyCockpitDefinition();

        // Whether a cockpit has a pilot, and who controls it.
        public bool IsOccupied => Pilot != null;

        public MyControllerInfo ControllerInfo { get; } = new MyControllerInfo();

        MyEntity IMyControllableEntity.Entity => this;

        MyStringId IMyControllableEntity.ControlContext => default;

        // A cockpit's pilot: a character sits in it (its parent) until removed.
        public MyCharacter Pilot { get; private set; }

        public void AttachPilot(MyCharacter pilot, bool storeOriginalPilotWorld = true, bool calledFromInit = false, bool merged = false) => AttachPilot(pilot, 0, storeOriginalPilotWorld, calledFromInit, merged);

        public void AttachPilot(MyCharacter pilot, int seed, bool storeOriginalPilotWorld, bool calledFromInit, bool merged)
        {
            Pilot = pilot;
            pilot.Parent = this;
        }

        public void RemovePilot()
        {
            if (Pilot != null)
                Pilot.Parent = null;
            Pilot = null;
        }

        public bool HasLineOfSightToDetector(Vector3D position) => true;
    }
}
