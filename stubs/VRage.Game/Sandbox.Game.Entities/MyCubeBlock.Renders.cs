// Engine stand-in: how a block's subparts follow its rotation, and its skin (nothing is drawn offline).
namespace Sandbox.Game.Entities
{
    public partial class MyCubeBlock
    {
        public bool PropagateSubpartRotationThroughHieerarchy { get; set; }

        public void UpdateSkin(bool force = false) { }
    }
}
