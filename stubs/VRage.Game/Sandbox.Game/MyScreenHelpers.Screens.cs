// Engine stand-in: helpers the new game screens use: lobby size, cloud paths and results, saving, text substitution, constants and tooltips.
using Sandbox.Graphics.GUI;
using VRage.Utils;

namespace Sandbox.Engine.Multiplayer
{
    public static partial class MyMultiplayerLobby
    {
        public const int MAX_PLAYERS = 16;
    }
}

namespace Sandbox.Engine.Networking
{
    public static partial class MyCloudHelper
    {
        public static string LocalToCloudWorldPath(string localPath) => localPath;

        public static bool IsError(MyStringId result, out MyStringId errorMessage)
        {
            errorMessage = result;
            return result != default(MyStringId);
        }
    }

    public static partial class MySteamConstants
    {
        public const string TAG_WORLDS = "world";
    }
}

namespace Sandbox.Game
{
    public static partial class MyTextConstants
    {
        public const string SESSION_THUMB_NAME_AND_EXTENSION = "thumb.jpg";
    }

    public static partial class MyVisualScriptLogicProvider
    {
        public static void SetTooltip(MyGuiControlBase control, string text) => control.SetToolTip(text);

        public static void SetEnabledByExperimental(MyGuiControlBase control) { }

        public static void SetDisabledByExperimental(MyGuiControlBase control) { }
    }
}

namespace Sandbox.Game.World
{
    public static partial class MyAsyncSaving
    {
        public static void DelayedSaveAfterLoad(string sessionPath) { }
    }
}

namespace Sandbox.Game.Screens.Helpers
{
    public static partial class MyStatControlText
    {
        public static string SubstituteTexts(string text, string context) => text;
    }
}
