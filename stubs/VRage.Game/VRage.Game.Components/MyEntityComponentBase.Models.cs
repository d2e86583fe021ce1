// Engine stand-in: whether a component of the same type added later replaces this one.
namespace VRage.Game.Components
{
    public abstract partial class MyEntityComponentBase
    {
        public bool RemoveExistingComponentOnNewInsert { get; set; }
    }
}
