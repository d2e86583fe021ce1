// Engine stand-in: numbers, power and times written for the terminal.
using System;
using System.Text;

namespace VRage.Utils
{
    public static partial class MyValueFormatter
    {
        public static string GetFormatedFloat(float num, int decimalDigits) => num.ToString("N" + decimalDigits);

        /// <summary>Power given in megawatts, written in W, kW or MW.</summary>
        public static void AppendWorkInBestUnit(float workInMegaWatts, StringBuilder output)
        {
            float watts = workInMegaWatts * 1000000f;
            if (Math.Abs(watts) >= 1000000f)
                output.Append(GetFormatedFloat(watts / 1000000f, 2)).Append(" MW");
            else if (Math.Abs(watts) >= 1000f)
                output.Append(GetFormatedFloat(watts / 1000f, 2)).Append(" kW");
            else
                output.Append(GetFormatedFloat(watts, 2)).Append(" W");
        }

        public static void AppendTimeExact(int timeInSeconds, StringBuilder output) => output.Append(TimeSpan.FromSeconds(timeInSeconds).ToString("c"));

        public static void AppendTimeInBestUnit(float timeInSeconds, StringBuilder output) =>
            output.Append(timeInSeconds >= 3600 ? GetFormatedFloat(timeInSeconds / 3600, 2) + " h" : timeInSeconds >= 60 ? GetFormatedFloat(timeInSeconds / 60, 2) + " min" : GetFormatedFloat(timeInSeconds, 0) + " sec");
    }
}
