// Engine stand-in: a voxel material, by the name of its type.
using VRage.Game;

namespace Sandbox.Definitions
{
    public partial class MyVoxelMaterialDefinition : MyDefinitionBase
    {
        public string MaterialTypeName;
    }
}
