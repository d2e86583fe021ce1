/*
 * Renders a byte count in binary units by taking floor(log base 1024) as the unit index, capped at
 * TB. Plain bytes print as whole numbers and larger units get two decimals, so 1536 becomes 1.5
 * and prints as "1.50 KB".
 */
using System;
using System.Collections.Generic;

public static class IntToBytesExtension
{
    private const int PRECISION = 2;
    private static IList<string> Units;

    static IntToBytesExtension()
    {
        Units = new List<string> { "B", "KB", "MB", "GB", "TB" };
    }

    public static String ToBytes(this int bytes)
    {
        double size = Math.Floor((bytes > 0 ? Math.Log(bytes) : 0) / Math.Log(1024));
        size = Math.Min(size, Units.Count - 1);

        double partSize = bytes / (Math.Pow(1024, size));

        return partSize.ToString(size == 0 ? "F0" : "F" + PRECISION.ToString()) + " " + Units[(int)size];
    }
}
