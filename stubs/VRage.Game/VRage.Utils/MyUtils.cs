// Engine stand-in: the engine's helpers: random values and reused collections.
using System;
using System.Collections.Generic;
using VRage.Library.Utils;
using VRageMath;

namespace VRage.Utils
{
    public static partial class MyUtils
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
    }
}
