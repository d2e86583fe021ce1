// Engine stand-in: the game service's workshop, cloud, lobbies and permissions: offline none is available and no permission is granted.
using System;
using System.Collections.Generic;
using VRage.GameServices;

namespace Sandbox.Engine.Networking
{
    public static partial class MyGameService
    {
        public static MyWorkshopService WorkshopService { get; } = new MyWorkshopService();
        public static MyLobbyDiscovery LobbyDiscovery { get; } = new MyLobbyDiscovery();
        public static bool AtLeastOneUGCServiceConsented => false;
        public static ulong UserId { get; set; }

        public static List<string> GetCloudFiles(string path) => null;

        public static void OpenDlcInShop(uint dlcId) { }
    }

    public partial class MyGameServiceInfo
    {
        public void RequestPermissions(Permissions permission, bool attemptResolution, Action<bool> onDone) => onDone(false);

        public void RequestPermissions(Permissions permission, bool attemptResolution, Action<PermissionResult> onDone) => onDone(PermissionResult.Error);
    }

    public partial class MyWorkshopService
    {
        public List<IMyUGCService> GetAggregates() => new List<IMyUGCService>();
    }

    public partial class MyLobbyDiscovery
    {
        public bool Supported => false;
    }
}

namespace VRage.GameServices
{
    public enum Permissions
    {
        Multiplayer,
        UGC,
        Online
    }

    public enum PermissionResult
    {
        Granted,
        Error
    }

    public enum MyGameServiceCallResult
    {
        OK,
        NotAvailable,
        NotEnoughSpace
    }

    public partial interface IMyUGCService
    {
        string ServiceName { get; }
        bool IsConsentGiven { get; }
    }
}
