// Engine stand-in: a cockpit, by its definition pressurized or not; a terminal block whose pilot sits (AttachPilot) and leaves (RemovePilot),
// each raising the change of its occupancy.
using Sandbox.Definitions;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Game.Entities
{
    [MyCubeBlockType(typeof(MyObjectBuilder_Cockpit))]
    public partial class MyCockpit : MyTerminalBlock, IMyControllableEntity, IMyCockpit
    {
        public new MyCockpitDefinition BlockDefinition => base.BlockDefinition as MyCockpitDefinition ?? new MyCockpitDefinition();

        // Whether a cockpit has a pilot, and who controls it.
        public bool IsOccupied => Pilot != null;

        public MyControllerInfo ControllerInfo { get; } = new MyControllerInfo();

        MyEntity IMyControllableEntity.Entity => this;

        MyStringId IMyControllableEntity.ControlContext => default;

        // A cockpit's pilot: a character sits in it (its parent) until removed.
        public MyCharacter Pilot { get; private set; }

        // The pilot who left last.
        public MyCharacter LastPilot { get; private set; }

        IMyCharacter IMyCockpit.Pilot => Pilot;

        IMyCharacter IMyCockpit.LastPilot => LastPilot;

        public event System.Action<IMyCockpit> IsOccupiedChanged;

        public void AttachPilot(MyCharacter pilot, bool storeOriginalPilotWorld = true, bool calledFromInit = false, bool merged = false) => AttachPilot(pilot, 0, storeOriginalPilotWorld, calledFromInit, merged);

        public void AttachPilot(MyCharacter pilot, int seed, bool storeOriginalPilotWorld, bool calledFromInit, bool merged)
        {
            Pilot = pilot;
            pilot.Parent = this;
            pilot.UsingEntity = this;
            IsOccupiedChanged?.Invoke(this);
        }

        public void RemovePilot()
        {
            if (Pilot == null)
                return;
            Pilot.Parent = null;
            Pilot.UsingEntity = null;
            LastPilot = Pilot;
            Pilot = null;
            IsOccupiedChanged?.Invoke(this);
        }

        public bool HasLineOfSightToDetector(Vector3D position) => true;
    }
}
