// Engine stand-in: the ids of the common texts the block components show (their localized strings are not part of the source).
using VRage.Utils;

namespace Sandbox.Game.Localization
{
    public static partial class MyCommonTexts
    {
        public static readonly MyStringId ScreenPlayers_PlayerName = MyStringId.GetOrCompute("ScreenPlayers_PlayerName");
    }
}
