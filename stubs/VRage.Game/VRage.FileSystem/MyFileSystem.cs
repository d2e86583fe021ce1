// Engine stand-in: the game's folders; the user's data and saves go to the system's temporary folder.
using System.IO;

namespace VRage.FileSystem
{
    public static partial class MyFileSystem
    {
        public static string UserDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "GameUserData");
        public static string ContentPath { get; set; } = "Content";
        public static string SavesPath => Path.Combine(UserDataPath, "Saves");

        public static bool FileExists(string path) => File.Exists(path);
    }
}
