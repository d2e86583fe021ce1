// Engine stand-in: a category of the new game screen's scenarios: its texts and order.
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyScenarioCategoryDefinition : MyDefinitionBase
    {
        public string CategoryNameStringId { get; set; }
        public string CategoryDescriptionStringId { get; set; }
        public int CategoryPriority { get; set; }
        public bool NeedsMultiplayerPermission { get; set; }
    }
}
