// Engine stand-in: random values and clamping the encounter generators use.
using System;
using System.Collections.Generic;
using VRage.Library.Utils;
using VRageMath;

namespace VRage.Utils
{
    public static partial class MyUtils
    {
        /// <summary>A random int from minValue to maxValue, maxValue excluded.</summary>
        public static int GetRandomInt(int minValue, int maxValue) => MyRandom.Instance.Next(minValue, maxValue);

        public static double GetRandomDouble(double minValue, double maxValue) => minValue + MyRandom.Instance.NextFloat() * (maxValue - minValue);

        public static int GetClampInt(int value, int min, int max) => Math.Clamp(value, min, max);

        public static T GetRandomItemFromList<T>(List<T> list) => list[GetRandomInt(0, list.Count)];

        /// <summary>A random point on the sphere's surface.</summary>
        public static Vector3D GetRandomBorderPosition(ref BoundingSphereD sphere) => sphere.Center + (Vector3D)GetRandomVector3Normalized() * sphere.Radius;
    }
}
