// Engine stand-in: the engine's random numbers (System.Random).
using System;

namespace VRage.Library.Utils
{
    public class MyRandom
    {
        private readonly Random m_random = new Random();

        [ThreadStatic]
        private static MyRandom m_instance;

        public static MyRandom Instance => m_instance ?? (m_instance = new MyRandom());

        public int Next(int maxValue) => m_random.Next(maxValue);

        public int Next(int minValue, int maxValue) => m_random.Next(minValue, maxValue);

        public float NextFloat() => (float)m_random.NextDouble();

        public float GetRandomFloat(float minValue, float maxValue) => minValue + NextFloat() * (maxValue - minValue);

        public double NextDouble() => m_random.NextDouble();
    }
}
