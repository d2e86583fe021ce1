// Working replacement: line segments in single and double precision.
namespace VRageMath
{
    public partial struct Line
    {
        public Vector3 From;
        public Vector3 To;
        public Vector3 Direction;
        public float Length;

        public Line(Vector3 from, Vector3 to, bool calculateBoundingBox = true)
        {
            From = from;
            To = to;
            Length = (to - from).Length();
            Direction = Length > 0 ? (to - from) / Length : Vector3.Zero;
        }
    }

    public partial struct LineD
    {
        public Vector3D From;
        public Vector3D To;

        public LineD(Vector3D from, Vector3D to)
        {
            From = from;
            To = to;
        }
    }
}
