// Engine stand-in: whether a block's toolbar shows yes/no columns.
namespace Sandbox.Definitions
{
    public partial class MyCubeBlockDefinition
    {
        public bool YesNoToolbarBackground;
    }
}
