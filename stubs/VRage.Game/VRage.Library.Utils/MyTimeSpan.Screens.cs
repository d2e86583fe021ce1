// Engine stand-in: comparisons of time spans.
namespace VRage.Library.Utils
{
    public partial struct MyTimeSpan
    {
        public static bool operator <(MyTimeSpan a, MyTimeSpan b) => a.Ticks < b.Ticks;

        public static bool operator >(MyTimeSpan a, MyTimeSpan b) => a.Ticks > b.Ticks;
    }
}
