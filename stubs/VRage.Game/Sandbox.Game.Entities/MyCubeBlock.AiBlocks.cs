// Engine stand-in: a block's hooks when the grid's systems take it in and let it go, and its orientation in the grid (see MyCubeBlock).
using VRageMath;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeBlock
    {
        public MyBlockOrientation Orientation { get; set; } = new MyBlockOrientation(Base6Directions.Direction.Forward, Base6Directions.Direction.Up);

        protected virtual void OnOwnershipChanged() { }

        public virtual void OnRegisteredToGridSystems() { }

        public virtual void OnUnregisteredFromGridSystems() { }
    }
}
