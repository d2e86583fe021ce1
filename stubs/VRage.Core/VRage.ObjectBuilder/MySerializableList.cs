// Engine stand-in: a list that the object builder serializers save item by item.
using System.Collections.Generic;

namespace VRage.ObjectBuilder
{
    public class MySerializableList<T> : List<T>
    {
        public MySerializableList()
        {
        }

        public MySerializableList(IEnumerable<T> collection)
            : base(collection)
        {
        }
    }
}
