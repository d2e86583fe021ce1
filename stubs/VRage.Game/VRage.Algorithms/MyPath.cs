// Engine stand-in: a path found in a graph: its vertices from start to end.
using System.Collections.Generic;

namespace VRage.Algorithms
{
    public partial class MyPath<V>
    {
        public List<V> Vertices { get; } = new List<V>();

        public int Count => Vertices.Count;

        public V this[int index] => Vertices[index];
    }
}
