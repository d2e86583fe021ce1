// Engine stand-in: the worlds saved on this machine, kept in memory: the world infos and checkpoints (by session folder) that the host adds.
using System.Collections.Generic;
using Sandbox.Game.World;
using VRage.Game;
using VRage.Game.ObjectBuilders.Campaign;

namespace Sandbox.Engine.Networking
{
    public static partial class MyLocalCache
    {
        public static List<MyWorldInfo> WorldInfos { get; } = new List<MyWorldInfo>();
        public static Dictionary<string, MyObjectBuilder_Checkpoint> Checkpoints { get; } = new Dictionary<string, MyObjectBuilder_Checkpoint>();

        public static List<MyWorldInfo> GetAllWorldInfos() => new List<MyWorldInfo>(WorldInfos);

        public static List<MyWorldInfo> GetWorldInfoFromCampaign(MyObjectBuilder_Campaign campaign, ref List<string> foldersToSearch) => new List<MyWorldInfo>();

        public static MyWorldInfo LoadWorldInfoFromFile(string sessionPath, bool isWorkshopItem) => null;

        public static MyObjectBuilder_Checkpoint LoadCheckpoint(string sessionPath, out ulong sizeInBytes)
        {
            sizeInBytes = 0;
            Checkpoints.TryGetValue(sessionPath, out MyObjectBuilder_Checkpoint checkpoint);
            return checkpoint;
        }

        public static MyObjectBuilder_Checkpoint LoadCheckpointFromCloud(string cloudPath, out ulong sizeInBytes) => LoadCheckpoint(cloudPath, out sizeInBytes);

        public static string GetSessionSavesPath(string sessionUniqueName, bool contentFolder = false, bool createIfNotExists = true, bool isCloud = false) => sessionUniqueName;
    }
}
