// Working replacement: the six base directions of a grid.
using System;

namespace VRageMath
{
    public static partial class Base6Directions
    {
        public enum Direction : byte
        {
            Forward,
            Backward,
            Left,
            Right,
            Up,
            Down,
        }

        [Flags]
        public enum DirectionFlags : byte
        {
            None = 0,
            Forward = 1 << Direction.Forward,
            Backward = 1 << Direction.Backward,
            Left = 1 << Direction.Left,
            Right = 1 << Direction.Right,
            Up = 1 << Direction.Up,
            Down = 1 << Direction.Down,
            All = Forward | Backward | Left | Right | Up | Down,
        }

        public static DirectionFlags GetDirectionFlag(Direction direction) => (DirectionFlags)(1 << (int)direction);

        /// <summary>Whether the vector is one of the six unit axis vectors.</summary>
        public static bool IsBaseDirection(ref Vector3 vec) =>
            Math.Abs(vec.X) + Math.Abs(vec.Y) + Math.Abs(vec.Z) == 1f && (vec.X * vec.Y == 0f && vec.Y * vec.Z == 0f && vec.X * vec.Z == 0f);
    }
}
