// Engine stand-in: a text with its arguments filled in, appended to a builder.
using System.Text;
using VRage.Utils;

namespace VRage
{
    public static partial class MyTexts
    {
        public static StringBuilder AppendFormat(StringBuilder stringBuilder, MyStringId textEnum, params object[] args) => stringBuilder.AppendFormat(GetString(textEnum), args);
    }
}
