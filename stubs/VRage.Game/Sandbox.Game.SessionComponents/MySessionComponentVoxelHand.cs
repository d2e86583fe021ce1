// Engine stand-in: the player's voxel hand.
namespace Sandbox.Game.SessionComponents
{
    public partial class MySessionComponentVoxelHand
    {
        public static MySessionComponentVoxelHand Static { get; } = new MySessionComponentVoxelHand();

        public bool Enabled { get; set; }
    }
}
