/*
 * Formats numbers as readable file sizes when a composite format uses the "fs" specifier, as in
 * String.Format(provider, "{0:fs}", length). GetFormat returns this object as the
 * ICustomFormatter, so Format sees every argument. Formats without the "fs" prefix, strings, and
 * values that Convert.ToDecimal rejects with InvalidCastException fall back to the argument's own
 * formatting.
 */
using System;

public class FileSizeFormatProvider : IFormatProvider, ICustomFormatter
{
    const string fileSizeFormat = "fs";
    const Decimal OneKiloByte = 1024M;
    const Decimal OneMegaByte = OneKiloByte * 1024M;
    const Decimal OneGigaByte = OneMegaByte * 1024M;

    public object GetFormat(Type formatType)
    {
        if (formatType == typeof(ICustomFormatter))
            return this;

        return null;
    }

    public string Format(string format, object arg, IFormatProvider formatProvider)
    {
        if (format == null || !format.StartsWith(fileSizeFormat))
        {
            return defaultFormat(format, arg, formatProvider);
        }

        if (arg is string)
        {
            return defaultFormat(format, arg, formatProvider);
        }

        Decimal size;

        try
        {
            size = Convert.ToDecimal(arg);
        }
        catch (InvalidCastException)
        {
            return defaultFormat(format, arg, formatProvider);
        }

        string suffix;
        // Each threshold is a strict greater-than, so exactly 1024 prints as "1,024.00 B", while
        // 1536 becomes 1536 / 1024 = "1.50kB".
        if (size > OneGigaByte)
        {
            size /= OneGigaByte;
            suffix = "GB";
        }
        else if (size > OneMegaByte)
        {
            size /= OneMegaByte;
            suffix = "MB";
        }
        else if (size > OneKiloByte)
        {
            size /= OneKiloByte;
            suffix = "kB";
        }
        else
        {
            suffix = " B";
        }

        // Digits after "fs" set the decimal places: "fs1" gives N1, and plain "fs" falls back to
        // two.
        string precision = format.Substring(2);
        if (String.IsNullOrEmpty(precision)) precision = "2";
        return String.Format("{0:N" + precision + "}{1}", size, suffix);
    }

    /// <summary>
    /// Uses IFormattable with the original format and provider when the argument supports it,
    /// otherwise ToString, and an empty string for null.
    /// </summary>
    private static string defaultFormat(string format, object arg, IFormatProvider formatProvider)
    {
        IFormattable formattableArg = arg as IFormattable;
        if (formattableArg != null)
        {
            return formattableArg.ToString(format, formatProvider);
        }
        return arg != null ? arg.ToString() : String.Empty;
    }
}
