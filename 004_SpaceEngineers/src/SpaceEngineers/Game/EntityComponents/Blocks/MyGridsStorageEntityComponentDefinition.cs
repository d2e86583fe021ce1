/*
 * Definition type for a grids-storage component, tied through its attribute to its object builder;
 * it adds no data beyond the base definition.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyDefinitionType(typeof(MyObjectBuilder_GridsStorageEntityComponentDefinition))]
    public class MyGridsStorageEntityComponentDefinition : MyComponentDefinitionBase
    {
        public MyGridsStorageEntityComponentDefinition()
        {
        }
    }
}
