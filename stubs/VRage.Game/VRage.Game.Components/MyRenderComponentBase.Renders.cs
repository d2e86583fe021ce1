// Engine stand-in: an entity's render component: the renderer gives it a render object when it is added (nothing is drawn offline).
namespace VRage.Game.Components
{
    public partial class MyRenderComponentBase : MyEntityComponentBase
    {
        private static uint m_lastRenderObjectId;

        public uint GetRenderObjectID() => RenderObjectIDs[0];

        public virtual void AddRenderObjects() => RenderObjectIDs[0] = ++m_lastRenderObjectId;

        public virtual void Draw() { }
    }
}
