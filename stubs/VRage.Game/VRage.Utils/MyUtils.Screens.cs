// Engine stand-in: file name checks of world names.
using System.IO;
using System.Linq;

namespace VRage.Utils
{
    public static partial class MyUtils
    {
        public static char[] GetFixedInvalidFileNameChars() => Path.GetInvalidFileNameChars().Union(new[] { '<', '>', ':', '"', '/', '\\', '|', '?', '*' }).ToArray();

        public static string StripInvalidChars(string fileName) => new string(fileName.Where(c => !GetFixedInvalidFileNameChars().Contains(c)).ToArray());
    }
}
