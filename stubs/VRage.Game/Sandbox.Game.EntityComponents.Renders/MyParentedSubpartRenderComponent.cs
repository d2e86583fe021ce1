// Engine stand-in: the render component of a subpart, parented to a render object of its block; it keeps the parent it is given (offline it sits where its parent is).
using VRage.Game.Components;
using VRageMath;

namespace Sandbox.Game.EntityComponents.Renders
{
    public partial class MyParentedSubpartRenderComponent : MyRenderComponentBase
    {
        public uint ParentRenderObjectId { get; private set; } = uint.MaxValue;

        public virtual void OnParented() { }

        public void GetCullObjectRelativeMatrix(out Matrix relativeMatrix) => relativeMatrix = Matrix.Identity;

        public void SetParent(int index, uint cellParentCullObject, Matrix? childToParent = null) => ParentRenderObjectId = cellParentCullObject;
    }
}
