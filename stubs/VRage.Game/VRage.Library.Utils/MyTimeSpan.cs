// Engine stand-in: a span of time in ticks (as TimeSpan counts them).
using System;

namespace VRage.Library.Utils
{
    public struct MyTimeSpan
    {
        public long Ticks;

        public MyTimeSpan(long ticks) => Ticks = ticks;

        public double Seconds => Ticks / (double)TimeSpan.TicksPerSecond;

        public double Milliseconds => Ticks / (double)TimeSpan.TicksPerMillisecond;

        public static MyTimeSpan FromSeconds(double seconds) => new MyTimeSpan((long)(seconds * TimeSpan.TicksPerSecond));

        public static MyTimeSpan FromMilliseconds(double milliseconds) => new MyTimeSpan((long)(milliseconds * TimeSpan.TicksPerMillisecond));

        public static bool operator <(MyTimeSpan a, MyTimeSpan b) => a.Ticks < b.Ticks;

        public static bool operator >(MyTimeSpan a, MyTimeSpan b) => a.Ticks > b.Ticks;

        public static MyTimeSpan operator -(MyTimeSpan a, MyTimeSpan b) => new MyTimeSpan(a.Ticks - b.Ticks);
    }
}
