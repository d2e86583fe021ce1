// Engine stand-in: a prefab: the grids a spawn group spawns.
using VRage.Game;
using VRage.Game.Definitions;

namespace Sandbox.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_PrefabDefinition))]
    public partial class MyPrefabDefinition : MyDefinitionBase
    {
        public MyObjectBuilder_CubeGrid[] CubeGrids;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            CubeGrids = ((MyObjectBuilder_PrefabDefinition)builder).CubeGrids;
        }

        public void Unload()
        {
        }
    }
}
