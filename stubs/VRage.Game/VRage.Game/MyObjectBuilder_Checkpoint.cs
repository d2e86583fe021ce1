// Engine stand-in: a saved world's session: its name, settings, mods and who may join.
using System.Collections.Generic;

namespace VRage.Game
{
    public partial class MyObjectBuilder_Checkpoint
    {
        public string SessionName { get; set; }
        public string Description { get; set; }
        public MyOnlineModeEnum OnlineMode { get; set; }
        public short MaxPlayers { get; set; }
        public bool AutoSave { get; set; }
        public MyGameModeEnum GameMode { get; set; }
        public MyObjectBuilder_SessionSettings Settings = new MyObjectBuilder_SessionSettings();
        public List<ModItem> Mods { get; set; } = new List<ModItem>();

        public partial struct ModItem
        {
            public string Name { get; set; }
        }
    }

    public enum MyGameModeEnum
    {
        Creative,
        Survival
    }
}
