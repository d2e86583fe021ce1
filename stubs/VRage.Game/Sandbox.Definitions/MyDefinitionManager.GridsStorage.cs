// Engine stand-in: the loot bag definition, if the definitions hold one, and the edge of a cube of each size.
using System.Linq;

namespace Sandbox.Definitions
{
    public partial class MyDefinitionManager
    {
        public MyLootBagDefinition GetLootBagDefinition(VRage.Game.MyCubeSize size = VRage.Game.MyCubeSize.Large) => GetDefinitionsOfType<MyLootBagDefinition>().FirstOrDefault();

        public float GetCubeSize(VRage.Game.MyCubeSize size) => size == VRage.Game.MyCubeSize.Large ? 2.5f : 0.5f;
    }
}
