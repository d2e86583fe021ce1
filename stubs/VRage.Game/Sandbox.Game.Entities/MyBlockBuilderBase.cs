// Engine stand-in: what builds blocks for a player (the cube builder).
namespace Sandbox.Game.Entities
{
    public abstract partial class MyBlockBuilderBase
    {
    }

    public partial class MyCubeBuilder : MyBlockBuilderBase
    {
    }
}
