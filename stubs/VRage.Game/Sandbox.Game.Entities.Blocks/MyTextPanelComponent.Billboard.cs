// Engine stand-in: the script a screen runs (a world or a test sets it).
namespace Sandbox.Game.Entities.Blocks
{
    public partial class MyTextPanelComponent : Sandbox.ModAPI.Ingame.IMyTextSurface
    {
        public string Script { get; set; }
    }
}
