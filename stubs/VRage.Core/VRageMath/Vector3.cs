// Working replacement: the engine's vector math (single, double and integer vectors).
namespace VRageMath
{
    public partial struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public static readonly Vector3 Zero = new Vector3(0f, 0f, 0f);

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override string ToString() => $"X:{X} Y:{Y} Z:{Z}";
    }

    public partial struct Vector3D
    {
        public double X;
        public double Y;
        public double Z;

        public static Vector3D Zero = new Vector3D(0.0, 0.0, 0.0);

        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override string ToString() => $"X:{X} Y:{Y} Z:{Z}";
    }

    public partial struct Vector3I
    {
        public int X;
        public int Y;
        public int Z;

        public override string ToString() => $"X:{X} Y:{Y} Z:{Z}";
    }

    public partial struct Vector4
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Vector4(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }
    }

    public partial struct Quaternion
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public static readonly Quaternion Identity = new Quaternion { W = 1f };
    }
}
