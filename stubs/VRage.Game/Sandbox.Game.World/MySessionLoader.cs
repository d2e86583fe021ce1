// Engine stand-in: loads and leaves sessions; offline no session is loaded.
using System;
using VRage.Game;

namespace Sandbox.Game.World
{
    public static partial class MySessionLoader
    {
        public static void LoadSingleplayerSession(MyObjectBuilder_Checkpoint checkpoint, string sessionPath, ulong checkpointSizeInBytes, Action afterLoad = null) { }

        public static void UnloadAndExitToMenu() { }

        public static bool HasOnlyModsFromConsentedUGCs(MyObjectBuilder_Checkpoint checkpoint) => true;

        public static string GetNonConsentedServiceNameInCheckpoint(MyObjectBuilder_Checkpoint checkpoint) => null;

        public static void ShowUGCConsentNotAcceptedWarning(string serviceName) { }
    }
}
