// Engine stand-in: a character's aim (iron sights, head angle, snap point), its ladder and jetpack state (a world or a test sets them); its head is at its origin.
using VRageMath;

namespace Sandbox.Game.Entities.Character
{
    public partial class MyCharacter
    {
        public bool IsIronSighted { get; set; }

        public bool IsOnLadder { get; set; }

        public bool JetpackRunning { get; set; }

        public float HeadLocalXAngle { get; private set; }

        public void SetHeadLocalXAngle(float angle) => HeadLocalXAngle = angle;

        public MatrixD GetHeadMatrix(bool includeY, bool includeX = true, bool forceHeadAnim = false, bool forceHeadBone = false, bool preferLocalOverSync = false) => WorldMatrix;

        public Vector3D GetAimAssistSnapPoint() => PositionComp.GetPosition();

        public void ActivateSnapFromComponent(long targetId) { }

        public void GetLinearVelocity(ref Vector3 velocity, bool useRemoteControlVelocity = true) { }
    }
}
