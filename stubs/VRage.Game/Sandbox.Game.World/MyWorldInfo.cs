// Engine stand-in: what is known of a saved world without loading it.
using VRage.Game;

namespace Sandbox.Game.World
{
    public partial class MyWorldInfo
    {
        public string SessionName { get; set; }
        public string Description { get; set; }
        public string DescriptionId { get; set; }
        public string ScenarioName { get; set; }
        public string SessionPath { get; set; }
        public string SessionDirectoryPath { get; set; }
        public string ScfPath { get; set; }
        public bool IsCampaign { get; set; }
        public bool IsExperimental { get; set; }
        public MyDefinitionId GUICategoryId { get; set; }
        public int GUIPriorityInCategoryPC { get; set; }
        public int GUIPriorityInCategoryConsole { get; set; }
    }
}
