// Engine stand-in: the time between two moments.
namespace VRage.Library.Utils
{
    public partial struct MyTimeSpan
    {
        public static MyTimeSpan operator -(MyTimeSpan a, MyTimeSpan b) => new MyTimeSpan(a.Ticks - b.Ticks);
    }
}
