// Engine stand-in: the campaigns the game knows, by name; offline starting one loads no world.
using System.Collections.Generic;
using System.Linq;
using VRage.Game;
using VRage.Game.ObjectBuilders.Campaign;
using VRage.Utils;

namespace Sandbox.Game
{
    public partial class MyCampaignManager
    {
        public static MyCampaignManager Static { get; } = new MyCampaignManager();

        public List<MyObjectBuilder_Campaign> Campaigns { get; } = new List<MyObjectBuilder_Campaign>();

        public MyObjectBuilder_Campaign GetCampaign(string name) => Campaigns.FirstOrDefault(campaign => campaign.Name == name);

        public void SwitchCampaign(string name, bool isVanilla, ulong publishedFileId, string publishedServiceName, string localModFolder, bool crossPlatform) { }

        public MyObjectBuilder_CampaignSMNode FindStartingState(MyObjectBuilder_CampaignSM stateMachine) => stateMachine?.Nodes?.FirstOrDefault();

        public MyStringId RunNewCampaign(string campaignName, MyOnlineModeEnum onlineMode, int maxPlayers, bool crossPlatform, bool isRecommended = false) => default(MyStringId);

        public void ReloadMenuLocalization() { }

        public void PublishActive(string[] tags, string[] serviceNames) { }
    }
}
