// Engine stand-in: an entity's place in the tree of entities: its parent and its children.
using System.Collections.Generic;

namespace VRage.Game.Components
{
    public partial class MyHierarchyComponentBase : MyEntityComponentBase
    {
        private MyHierarchyComponentBase m_parent;

        public List<MyHierarchyComponentBase> Children { get; } = new List<MyHierarchyComponentBase>();

        /// <summary>Setting the parent moves this entity into the parent's children.</summary>
        public MyHierarchyComponentBase Parent
        {
            get => m_parent;
            set
            {
                m_parent?.Children.Remove(this);
                m_parent = value;
                m_parent?.Children.Add(this);
            }
        }
    }
}
