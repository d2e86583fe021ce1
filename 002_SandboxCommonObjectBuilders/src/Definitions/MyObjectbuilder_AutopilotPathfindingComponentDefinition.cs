using ProtoBuf;
using VRage.Game.ObjectBuilders.Definitions;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    /// <summary>
    /// Carries no fields; the definition of the autopilot pathfinding session component is loaded from it.
    /// </summary>
    [MyObjectBuilderDefinition, ProtoContract]
    public class MyObjectbuilder_AutopilotPathfindingComponentDefinition : MyObjectBuilder_SessionComponentDefinition
    {
    }
}
