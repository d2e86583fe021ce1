// Engine stand-in: a reused set, cleared now and again when the returned token is disposed.
using System;
using System.Collections.Generic;

namespace VRage.Utils
{
    public static partial class MyUtils
    {
        public static IDisposable ReuseCollection<T>(ref HashSet<T> collection)
        {
            collection = collection ?? new HashSet<T>();
            HashSet<T> set = collection;
            set.Clear();
            return new ClearOnDispose(set.Clear);
        }
    }
}
