// Engine stand-in: the game's folders; the user's data goes to the system's temporary folder.
using System.IO;

namespace VRage.FileSystem
{
    public static partial class MyFileSystem
    {
        public static string UserDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "GameUserData");
    }
}
