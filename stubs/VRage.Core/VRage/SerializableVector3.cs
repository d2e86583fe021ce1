// Working replacement: the engine's math values in the form they are saved.
using VRageMath;

namespace VRage
{
    public struct SerializableVector3
    {
        public float X;
        public float Y;
        public float Z;

        public static implicit operator Vector3(SerializableVector3 v) => new Vector3(v.X, v.Y, v.Z);
        public static implicit operator SerializableVector3(Vector3 v) => new SerializableVector3 { X = v.X, Y = v.Y, Z = v.Z };
    }

    public struct SerializableVector3I
    {
        public int X;
        public int Y;
        public int Z;

        public static implicit operator Vector3I(SerializableVector3I v) => new Vector3I(v.X, v.Y, v.Z);
        public static implicit operator SerializableVector3I(Vector3I v) => new SerializableVector3I { X = v.X, Y = v.Y, Z = v.Z };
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

        public MyPositionAndOrientation(MatrixD matrix)
        {
            Position = matrix.Translation;
            Forward = (Vector3)matrix.Forward;
            Up = (Vector3)matrix.Up;
        }

        public MatrixD GetMatrix() => MatrixD.CreateWorld(Position, (Vector3)Forward, (Vector3)Up);
    }
}
