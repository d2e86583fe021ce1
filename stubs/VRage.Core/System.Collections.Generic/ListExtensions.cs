// Engine stand-in: the engine's list helpers.
namespace System.Collections.Generic
{
    public static partial class ListExtensions
    {
        /// <summary>Sorts the list in place by the comparison.</summary>
        public static void SortNoAlloc<T>(this List<T> list, Comparison<T> comparison) => list.Sort(comparison);

        public static void ClearAndTrim<T>(this List<T> list, int capacity = 0) => list.Clear();
    }
}
