// Working replacement: how a block is turned in its grid (its forward and up directions).
namespace VRageMath
{
    public partial struct MyBlockOrientation
    {
        public Base6Directions.Direction Forward;
        public Base6Directions.Direction Up;

        public MyBlockOrientation(Base6Directions.Direction forward, Base6Directions.Direction up)
        {
            Forward = forward;
            Up = up;
        }
    }
}
