// Working replacement: growing a float box to hold another.
namespace VRageMath
{
    public partial struct BoundingBox
    {
        /// <summary>A box that holds nothing: the first Include makes it the included box.</summary>
        public static BoundingBox CreateInvalid() => new BoundingBox(new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), new Vector3(float.MinValue, float.MinValue, float.MinValue));

        public BoundingBox Include(BoundingBox box)
        {
            Min = new Vector3(System.Math.Min(Min.X, box.Min.X), System.Math.Min(Min.Y, box.Min.Y), System.Math.Min(Min.Z, box.Min.Z));
            Max = new Vector3(System.Math.Max(Max.X, box.Max.X), System.Math.Max(Max.Y, box.Max.Y), System.Math.Max(Max.Z, box.Max.Z));
            return this;
        }
    }
}
