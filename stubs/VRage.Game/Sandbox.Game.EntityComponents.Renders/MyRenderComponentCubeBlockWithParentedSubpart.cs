// Engine stand-in: the render component of a block whose subparts are parented to its render object once it has one.
using Sandbox.Game.Components;
using VRage.Game.Components;
using VRageMath;

namespace Sandbox.Game.EntityComponents.Renders
{
    public partial class MyRenderComponentCubeBlockWithParentedSubpart : MyRenderComponentCubeBlock
    {
        public bool UpdateChildrenOnRenderObjectAdd = true;

        /// <summary>After its own render object, parents each direct subpart that has one to it, unless UpdateChildrenOnRenderObjectAdd is off.</summary>
        public override void AddRenderObjects()
        {
            base.AddRenderObjects();
            if (!UpdateChildrenOnRenderObjectAdd || m_cubeBlock == null)
                return;
            foreach (MyHierarchyComponentBase child in m_cubeBlock.Hierarchy.Children)
            {
                if (child.Entity.Render is MyParentedSubpartRenderComponent subpart && subpart.GetRenderObjectID() != uint.MaxValue)
                {
                    subpart.GetCullObjectRelativeMatrix(out Matrix matrix);
                    subpart.SetParent(0, GetRenderObjectID(), matrix);
                    subpart.OnParented();
                }
            }
        }
    }
}
