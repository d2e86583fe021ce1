// Engine stand-in: the blueprint screen; its sort options.
namespace Sandbox.Game.Gui
{
    public partial class MyGuiBlueprintScreen_Reworked : Sandbox.Graphics.GUI.MyGuiScreenBase
    {
        public enum SortOption
        {
            None,
            Alphabetical,
            CreationDate,
            UpdateDate
        }

        public override string GetFriendlyName() => "MyGuiBlueprintScreen_Reworked";
    }
}
