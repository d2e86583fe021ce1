// Engine stand-in: a list that is cleared when the using block that holds it ends.
using System;
using System.Collections.Generic;

namespace VRage
{
    public struct ClearToken<T> : IDisposable
    {
        public List<T> List;

        public void Dispose() => List?.Clear();
    }

    public static partial class ClearTokenExtensions
    {
        public static ClearToken<T> GetClearToken<T>(this List<T> list) => new ClearToken<T> { List = list };
    }
}
