// Working replacement: an element a line segment passes through, and how far along.
namespace VRageMath
{
    public partial struct MyLineSegmentOverlapResult<T>
    {
        public double Distance;
        public T Element;
    }
}
