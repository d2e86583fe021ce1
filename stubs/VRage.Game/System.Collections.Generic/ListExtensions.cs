// Engine stand-in: emptying a list.
namespace System.Collections.Generic
{
    public static partial class ListExtensions
    {
        public static void ClearAndTrim<T>(this List<T> list, int capacity = 0) => list.Clear();
    }
}
