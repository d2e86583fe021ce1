/*
 * Holds a selection id and three follow distances (minimum, maximum and default), copied from the
 * matching object builder when the definition is initialized. Init stores each value as given,
 * with no check that the default lies between the minimum and the maximum.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Definitions;
using VRage.ObjectBuilders;

namespace SpaceEngineers.Game.EntityComponents.Blocks;

[MyDefinitionType(typeof(MyObjectBuilder_BasicMissionFollowPlayerDefinition), null)]
public class MyBasicMissionFollowPlayerDefinition : MyComponentDefinitionBase
{
    public long UniqueSelectionId;

    public int MinFollowDistance;

    public int MaxFollowDistance;

    public int DefaultFollowDistance;

    protected override void Init(MyObjectBuilder_DefinitionBase builder)
    {
        base.Init(builder);
        // The direct cast throws InvalidCastException for any other builder type, instead of
        // yielding null.
        MyObjectBuilder_BasicMissionFollowPlayerDefinition myObjectBuilder_BasicMissionFollowPlayerDefinition = (MyObjectBuilder_BasicMissionFollowPlayerDefinition)(object)builder;
        UniqueSelectionId = myObjectBuilder_BasicMissionFollowPlayerDefinition.UniqueSelectionId;
        MinFollowDistance = myObjectBuilder_BasicMissionFollowPlayerDefinition.MinFollowDistance;
        MaxFollowDistance = myObjectBuilder_BasicMissionFollowPlayerDefinition.MaxFollowDistance;
        DefaultFollowDistance = myObjectBuilder_BasicMissionFollowPlayerDefinition.DefaultFollowDistance;
    }
}
