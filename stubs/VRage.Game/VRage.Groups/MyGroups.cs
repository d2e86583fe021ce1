// Engine stand-in: groups of linked nodes (e.g. grids joined physically); offline no nodes are joined, so each node is a group of its own.
using System.Collections.Generic;

namespace VRage.Groups
{
    public class MyGroups<TNode, TGroupData>
    {
        public class Node
        {
            public TNode NodeData;

            public Group Group;
        }

        public class Group
        {
            public HashSet<Node> Nodes = new HashSet<Node>();
        }

        public Group GetGroup(TNode node)
        {
            var group = new Group();
            group.Nodes.Add(new Node { NodeData = node, Group = group });
            return group;
        }
    }
}
