// Engine stand-in: a cockpit's pilot: a character sits in it (its parent) until removed.
using Sandbox.Game.Entities.Character;
using VRage.Game;
using VRageMath;

namespace Sandbox.Game.Entities
{
    [MyCubeBlockType(typeof(MyObjectBuilder_Cockpit))]
    public partial class MyCockpit
    {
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
