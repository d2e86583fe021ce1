// Working replacement: the largest fixed point amount.
namespace VRage
{
    public partial struct MyFixedPoint
    {
        public static readonly MyFixedPoint MaxValue = new MyFixedPoint(long.MaxValue);
    }
}
