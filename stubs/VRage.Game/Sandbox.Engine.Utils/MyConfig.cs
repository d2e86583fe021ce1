// Engine stand-in: the player's settings, kept in memory; the GUI is fully opaque.
using System.Collections.Generic;

namespace Sandbox.Engine.Utils
{
    public partial class MyConfig
    {
        public float UIOpacity { get; set; } = 1f;
        public float UIBkOpacity { get; set; } = 1f;
        public bool ExperimentalMode { get; set; }
        public bool UseCloudToSaveGame { get; set; }
        public string LastSelectedWorldInfoSessionPath { get; set; }
        public List<string> CampaignsStarted { get; } = new List<string>();

        public void Save() { }
    }
}
