// Engine stand-in: the range of an enum's values.
using System;
using System.Linq;

namespace VRage
{
    public static partial class MyEnum<T> where T : struct, Enum
    {
        public static class Range
        {
            public static readonly T Min = Enum.GetValues<T>().Min();
            public static readonly T Max = Enum.GetValues<T>().Max();
        }
    }
}
