// Engine stand-in: an amount of items in fixed point (six decimal places), with its arithmetic and conversions.
using System;

namespace VRage
{
    public partial struct MyFixedPoint : IComparable<MyFixedPoint>, IEquatable<MyFixedPoint>
    {
        private const long Scale = 1000000;

        public long RawValue;

        private MyFixedPoint(long rawValue) => RawValue = rawValue;

        public static implicit operator MyFixedPoint(int value) => new MyFixedPoint(value * Scale);
        public static explicit operator MyFixedPoint(float value) => new MyFixedPoint((long)Math.Round(value * (double)Scale));
        public static explicit operator MyFixedPoint(double value) => new MyFixedPoint((long)Math.Round(value * Scale));
        public static explicit operator float(MyFixedPoint value) => (float)((double)value.RawValue / Scale);
        public static explicit operator double(MyFixedPoint value) => (double)value.RawValue / Scale;
        public static explicit operator int(MyFixedPoint value) => (int)(value.RawValue / Scale);

        public static MyFixedPoint operator +(MyFixedPoint a, MyFixedPoint b) => new MyFixedPoint(a.RawValue + b.RawValue);
        public static MyFixedPoint operator -(MyFixedPoint a, MyFixedPoint b) => new MyFixedPoint(a.RawValue - b.RawValue);
        public static MyFixedPoint operator -(MyFixedPoint a) => new MyFixedPoint(-a.RawValue);
        public static MyFixedPoint operator *(MyFixedPoint a, MyFixedPoint b) => new MyFixedPoint((long)((decimal)a.RawValue * b.RawValue / Scale));
        public static bool operator <(MyFixedPoint a, MyFixedPoint b) => a.RawValue < b.RawValue;
        public static bool operator >(MyFixedPoint a, MyFixedPoint b) => a.RawValue > b.RawValue;
        public static bool operator <=(MyFixedPoint a, MyFixedPoint b) => a.RawValue <= b.RawValue;
        public static bool operator >=(MyFixedPoint a, MyFixedPoint b) => a.RawValue >= b.RawValue;
        public static bool operator ==(MyFixedPoint a, MyFixedPoint b) => a.RawValue == b.RawValue;
        public static bool operator !=(MyFixedPoint a, MyFixedPoint b) => a.RawValue != b.RawValue;

        public static MyFixedPoint Min(MyFixedPoint a, MyFixedPoint b) => a < b ? a : b;
        public static MyFixedPoint Max(MyFixedPoint a, MyFixedPoint b) => a > b ? a : b;

        public int CompareTo(MyFixedPoint other) => RawValue.CompareTo(other.RawValue);
        public bool Equals(MyFixedPoint other) => RawValue == other.RawValue;
        public override bool Equals(object obj) => obj is MyFixedPoint other && Equals(other);
        public override int GetHashCode() => RawValue.GetHashCode();
        public override string ToString() => ((double)this).ToString();
    }
}
