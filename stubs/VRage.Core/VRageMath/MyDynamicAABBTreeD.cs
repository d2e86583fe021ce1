// Working replacement: a set of boxes with their objects, searched by overlap (a plain list, not a tree).
using System.Collections.Generic;

namespace VRageMath
{
    public partial class MyDynamicAABBTreeD
    {
        private readonly Dictionary<int, (BoundingBoxD Box, object Data)> m_proxies = new Dictionary<int, (BoundingBoxD, object)>();

        private int m_nextId;

        public MyDynamicAABBTreeD(Vector3D extension, double aabbMultiplier = 1.0)
        {
        }

        public int AddProxy(ref BoundingBoxD aabb, object userData, uint userFlags)
        {
            m_proxies[++m_nextId] = (aabb, userData);
            return m_nextId;
        }

        public void RemoveProxy(int proxyId) => m_proxies.Remove(proxyId);

        public void Clear() => m_proxies.Clear();

        /// <summary>Adds the object of each box that the sphere touches.</summary>
        public void OverlapAllBoundingSphere<T>(ref BoundingSphereD sphere, List<T> elements, bool clear = true)
        {
            if (clear)
                elements.Clear();
            foreach ((BoundingBoxD box, object data) in m_proxies.Values)
            {
                Vector3D c = sphere.Center;
                var closest = new Vector3D(System.Math.Clamp(c.X, box.Min.X, box.Max.X), System.Math.Clamp(c.Y, box.Min.Y, box.Max.Y), System.Math.Clamp(c.Z, box.Min.Z, box.Max.Z));
                if (Vector3D.DistanceSquared(closest, c) <= sphere.Radius * sphere.Radius && data is T element)
                    elements.Add(element);
            }
        }
    }
}
