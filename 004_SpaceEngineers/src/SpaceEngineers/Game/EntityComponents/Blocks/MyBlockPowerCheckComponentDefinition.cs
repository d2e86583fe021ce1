/*
 * Supplies the power resource id that the block power check component tests, read from its object
 * builder when the definition is initialized.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;

namespace SpaceEngineers.Game.EntityComponents.Blocks;

[MyDefinitionType(typeof(MyObjectBuilder_BlockPowerCheckComponentDefinition), null)]
public class MyBlockPowerCheckComponentDefinition : MyComponentDefinitionBase
{
    public MyDefinitionId PowerResourceId { get; set; }

    protected override void Init(MyObjectBuilder_DefinitionBase builder)
    {
        base.Init(builder);
        MyObjectBuilder_BlockPowerCheckComponentDefinition myObjectBuilder_BlockPowerCheckComponentDefinition = builder as MyObjectBuilder_BlockPowerCheckComponentDefinition;
        if (builder != null)
        {
            // The explicit conversion turns the builder's serialized id into the runtime
            // MyDefinitionId that is passed to the sink and distributor queries.
            PowerResourceId = (MyDefinitionId)myObjectBuilder_BlockPowerCheckComponentDefinition.PowerResourceId;
        }
    }
}
