// Engine stand-in: an entity's render component: the renderer gives it a render object when it is added (uint.MaxValue before; nothing is drawn offline), its model and its colouring.
using System.Collections.Generic;
using VRage.Game.Models;
using VRageMath;

namespace VRage.Game.Components
{
    public class MyRenderComponentBase : MyEntityComponentBase
    {
        public uint[] RenderObjectIDs { get; } = { uint.MaxValue };

        public uint[] ParentIDs => RenderObjectIDs;

        private static uint m_lastRenderObjectId;

        public uint GetRenderObjectID() => RenderObjectIDs[0];

        public virtual void AddRenderObjects() => RenderObjectIDs[0] = ++m_lastRenderObjectId;

        public virtual void Draw() { }

        public MyModel Model { get; set; } = new MyModel();

        public MyModel GetModel() => Model;

        public bool EnableColorMaskHsv { get; set; }

        public bool MetalnessColorable { get; set; }

        public bool NeedsDrawFromParent { get; set; }

        public VRage.Game.MyPersistentEntityFlags2 PersistentFlags { get; set; }

        public Vector3 ColorMaskHsv { get; set; }

        public Dictionary<string, string> TextureChanges { get; set; }
    }
}
