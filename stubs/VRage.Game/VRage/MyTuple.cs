// Engine stand-in: a pair of values.
namespace VRage
{
    public partial struct MyTuple<T1, T2>
    {
        public T1 Item1;

        public T2 Item2;

        public MyTuple(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }
    }
}
