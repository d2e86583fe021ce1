// Working replacement: the engine's math values in the form they are saved.
using VRageMath;

namespace VRage
{
    public struct SerializableVector3
    {
        public float X;
        public float Y;
        public float Z;
    }

    public struct SerializableVector3I
    {
        public int X;
        public int Y;
        public int Z;
    }

    public struct SerializableQuaternion
    {
        public float X;
        public float Y;
        public float Z;
        public float W;
    }

    public struct MyPositionAndOrientation
    {
        public Vector3D Position;
        public SerializableVector3 Forward;
        public SerializableVector3 Up;
    }

    /// <summary>A fixed point amount with six decimal places.</summary>
    public struct MyFixedPoint
    {
        public long RawValue;
    }
}
