// Engine stand-in: the engine's helpers: random values, clamping, reused collections, file name checks and the main thread (the offline host runs everything on the thread that calls it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using VRage.Library.Utils;
using VRageMath;

namespace VRage.Utils
{
    public static class MyUtils
    {
        public static float GetRandomFloat(float minValue, float maxValue) => MyRandom.Instance.GetRandomFloat(minValue, maxValue);

        public static Vector3 GetRandomVector3Normalized()
        {
            var vector = new Vector3(GetRandomFloat(-1f, 1f), GetRandomFloat(-1f, 1f), GetRandomFloat(-1f, 1f));
            return vector.LengthSquared() > 0 ? Vector3.Normalize(vector) : new Vector3(0f, 0f, 1f);
        }

        /// <summary>Gives the collection, made if null, and clears it at the end of the using block.</summary>
        public static IDisposable ReuseCollection<T>(ref List<T> collection)
        {
            collection = collection ?? new List<T>();
            List<T> list = collection;
            list.Clear();
            return new ClearOnDispose(list.Clear);
        }

        private sealed class ClearOnDispose : IDisposable
        {
            private readonly Action m_clear;

            public ClearOnDispose(Action clear) => m_clear = clear;

            public void Dispose() => m_clear();
        }

        public static int GetRandomInt(int maxValue) => GetRandomInt(0, maxValue);

        /// <summary>A random int from minValue to maxValue, maxValue excluded.</summary>
        public static int GetRandomInt(int minValue, int maxValue) => MyRandom.Instance.Next(minValue, maxValue);

        public static double GetRandomDouble(double minValue, double maxValue) => minValue + MyRandom.Instance.NextDouble() * (maxValue - minValue);

        public static int GetClampInt(int value, int min, int max) => Math.Clamp(value, min, max);

        public static T GetRandomItemFromList<T>(List<T> list) => list[GetRandomInt(0, list.Count)];

        /// <summary>A random point on the sphere's surface.</summary>
        public static Vector3D GetRandomBorderPosition(ref BoundingSphereD sphere) => sphere.Center + (Vector3D)GetRandomVector3Normalized() * sphere.Radius;

        public static Thread MainThread => Thread.CurrentThread;

        public static IDisposable ReuseCollection<T>(ref HashSet<T> collection)
        {
            collection = collection ?? new HashSet<T>();
            HashSet<T> set = collection;
            set.Clear();
            return new ClearOnDispose(set.Clear);
        }

        public static char[] GetFixedInvalidFileNameChars() => Path.GetInvalidFileNameChars().Union(new[] { '<', '>', ':', '"', '/', '\\', '|', '?', '*' }).ToArray();

        public static string StripInvalidChars(string fileName) => new string(fileName.Where(c => !GetFixedInvalidFileNameChars().Contains(c)).ToArray());
    }
}
