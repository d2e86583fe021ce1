// Engine stand-in: an entity's render objects; offline none is made (uint.MaxValue).
namespace VRage.Game.Components
{
    public partial class MyRenderComponentBase
    {
        public uint[] RenderObjectIDs { get; } = { uint.MaxValue };

        public uint[] ParentIDs => RenderObjectIDs;
    }
}
