// Engine stand-in: a physics shape; a capsule is given by the two ends of its axis and its radius.
using VRageMath;

namespace Havok
{
    public partial struct HkShape
    {
        public HkCapsuleShape? Capsule;
    }

    public partial struct HkCapsuleShape
    {
        public Vector3 VertexA;
        public Vector3 VertexB;
        public float Radius;

        public HkCapsuleShape(Vector3 vertexA, Vector3 vertexB, float radius)
        {
            VertexA = vertexA;
            VertexB = vertexB;
            Radius = radius;
        }

        public static explicit operator HkShape(HkCapsuleShape shape) => new HkShape { Capsule = shape };
    }
}
