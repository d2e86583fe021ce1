// Engine stand-in: a span of time in ticks (as TimeSpan counts them).
using System;

namespace VRage.Library.Utils
{
    public partial struct MyTimeSpan
    {
        public long Ticks;

        public MyTimeSpan(long ticks) => Ticks = ticks;

        public double Seconds => Ticks / (double)TimeSpan.TicksPerSecond;

        public double Milliseconds => Ticks / (double)TimeSpan.TicksPerMillisecond;

        public static MyTimeSpan FromSeconds(double seconds) => new MyTimeSpan((long)(seconds * TimeSpan.TicksPerSecond));

        public static MyTimeSpan FromMilliseconds(double milliseconds) => new MyTimeSpan((long)(milliseconds * TimeSpan.TicksPerMillisecond));
    }
}
