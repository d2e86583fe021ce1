// Engine stand-in: an item of a read-only list by its index.
namespace VRage.Collections
{
    public partial struct ListReader<T>
    {
        public T this[int index] => m_list[index];
    }
}
