// Engine stand-in: appends one builder to another, a number with the given decimals or a localized format, and gives the text without its color markup.
using System.Text;
using System.Text.RegularExpressions;
using VRage.Utils;

namespace VRage
{
    public static class StringBuilderExtensions
    {
        public static StringBuilder AppendStringBuilder(this StringBuilder self, StringBuilder other) => self.Append(other);

        public static StringBuilder AppendDecimal(this StringBuilder self, float value, int decimals) => self.Append(System.Math.Round(value, decimals));

        public static StringBuilder AppendFormat(this StringBuilder self, MyStringId format, object arg) => self.AppendFormat(MyTexts.GetString(format), arg);

        public static string RemoveColorInfoFromString(this StringBuilder self) => Regex.Replace(self.ToString(), @"\[/?color[^\]]*\]", "");
    }
}
