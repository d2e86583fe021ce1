// Engine stand-in: a block's hooks when the grid's systems take it in and let it go, and whether it is a build preview (see MyCubeBlock).
namespace Sandbox.Game.Entities
{
    public partial class MyCubeBlock
    {
        public bool IsPreview { get; set; }

        public virtual void OnRegisteredToGridSystems() { }

        public virtual void OnUnregisteredFromGridSystems() { }
    }
}
