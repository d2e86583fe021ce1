// Working replacement: the unit vector of each of the six directions (forward is -Z, up +Y, right +X).
namespace VRageMath
{
    public static partial class Base6Directions
    {
        public static Vector3 GetVector(Direction direction)
        {
            switch (direction)
            {
                case Direction.Forward: return new Vector3(0, 0, -1);
                case Direction.Backward: return new Vector3(0, 0, 1);
                case Direction.Left: return new Vector3(-1, 0, 0);
                case Direction.Right: return new Vector3(1, 0, 0);
                case Direction.Up: return new Vector3(0, 1, 0);
                default: return new Vector3(0, -1, 0);
            }
        }
    }
}
