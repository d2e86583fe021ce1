// Engine stand-in: the toolbar item of a block's action: the longest label it takes.
namespace Sandbox.Game.Screens.Helpers
{
    public partial class MyToolbarItemActions
    {
        public const int TOOLBAR_LABEL_MAX_CHARS = 16;
    }
}
