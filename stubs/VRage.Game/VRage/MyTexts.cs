// Engine stand-in: the localized texts; without the game's text files, each text is the name of its id (formats get their arguments filled in).
using System.Text;
using VRage.Utils;

namespace VRage
{
    public static class MyTexts
    {
        public static StringBuilder Get(MyStringId id) => new StringBuilder(id.String);

        public static string GetString(MyStringId id) => id.String;

        public static string GetString(string id) => id;

        public static StringBuilder AppendFormat(StringBuilder stringBuilder, MyStringId textEnum, params object[] args) => stringBuilder.AppendFormat(GetString(textEnum), args);
    }
}
