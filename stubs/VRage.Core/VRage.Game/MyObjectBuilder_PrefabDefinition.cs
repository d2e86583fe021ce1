// Engine stand-in: the builder of a prefab (the grids it spawns).
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public partial class MyObjectBuilder_PrefabDefinition : MyObjectBuilder_DefinitionBase
    {
        public MyObjectBuilder_CubeGrid[] CubeGrids = new MyObjectBuilder_CubeGrid[0];
    }
}
