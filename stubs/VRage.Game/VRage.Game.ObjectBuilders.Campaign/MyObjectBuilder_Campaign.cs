// Engine stand-in: a campaign: its name, where its files are, and the state machine of its worlds.
namespace VRage.Game.ObjectBuilders.Campaign
{
    public partial class MyObjectBuilder_Campaign
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ImagePath { get; set; }
        public string ModFolderPath { get; set; }
        public string SavefileName { get; set; }
        public string DLC { get; set; }
        public ulong PublishedFileId { get; set; }
        public string PublishedServiceName { get; set; }
        public bool IsVanilla { get; set; }
        public bool IsDebug { get; set; }
        public bool IsLocalMod { get; set; }
        public bool IsMultiplayer { get; set; }
        public bool IsOfflineEnabled { get; set; } = true;
        public MyObjectBuilder_CampaignSM StateMachine { get; set; }

        public MyObjectBuilder_CampaignSM GetStateMachine(string platform, bool crossPlatform) => StateMachine;

        public MyObjectBuilder_CampaignSM GetCrossPlatformStateMachine() => StateMachine;
    }

    public partial class MyObjectBuilder_CampaignSM
    {
        public MyObjectBuilder_CampaignSMNode[] Nodes { get; set; }
    }

    public partial class MyObjectBuilder_CampaignSMNode
    {
        public string Name { get; set; }
        public string SaveFilePath { get; set; }
    }
}
