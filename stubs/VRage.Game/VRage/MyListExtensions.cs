// Engine stand-in: adding a whole list to a list.
using System.Collections.Generic;

namespace VRage
{
    public static class MyListExtensions
    {
        public static void AddList<T>(this List<T> list, List<T> items) => list.AddRange(items);
    }
}
