/*
 * Extends the cube block render component so that, once the block's own render objects are added,
 * each direct child entity whose render is a MyRenderComponentParentedSubModel is told to refresh
 * its parent link.
 */
using Sandbox.Engine.Voxels;
using Sandbox.Game.Entities;
using Sandbox.Game.EntityComponents.Renders;
using VRage.Import;
using VRage.Render.Models;
using VRage.Utils;
using VRageMath;
using VRageRender;
using VRageRender.Animations;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.ModAPI;

namespace SpaceEngineers.Game.EntityComponents.Renders
{
    public class MyRenderComponentCubeBlockWithParentedSubModel : Sandbox.Game.Components.MyRenderComponentCubeBlock
    {
        /// <summary>
        /// When true, the default, AddRenderObjects refreshes child parents right after the base
        /// call. Subclasses can clear it to parent children themselves.
        /// </summary>
        public bool UpdateChildrenOnRenderObjectAdd = true;
        public override void AddRenderObjects()
        {
            base.AddRenderObjects();

            if(UpdateChildrenOnRenderObjectAdd)
            {
                UpdateChildren();
            }
        }

        protected void UpdateChildren()
        {
            foreach (MyEntityComponentBase child in m_cubeBlock.Hierarchy.Children)
            {
                if (child.Entity.Render is MyRenderComponentParentedSubModel render)
                {
                    render.UpdateParent();
                }
            }
        }
    }
}
