// Engine stand-in: the game service (store, DLCs, achievements): offline and unpaid; nothing is unlocked, and only a test sets which DLCs are installed.
using System.Collections.Generic;

namespace Sandbox.Engine.Networking
{
    public static partial class MyGameService
    {
        public static bool IsActive { get; set; }
        public static MyGameServiceInfo Service { get; } = new MyGameServiceInfo();
        public static HashSet<uint> InstalledDlcs { get; } = new HashSet<uint>();

        public static bool IsDlcInstalled(uint dlcId) => InstalledDlcs.Contains(dlcId);

        public static MyAchievement GetAchievement(string name, string statName) => new MyAchievement();

        public static void OpenInShop(string shopItemId) { }
    }

    public partial class MyGameServiceInfo
    {
        public string ServiceName { get; set; } = "Offline";
    }

    public partial class MyAchievement
    {
        public bool IsUnlocked { get; }
    }
}
