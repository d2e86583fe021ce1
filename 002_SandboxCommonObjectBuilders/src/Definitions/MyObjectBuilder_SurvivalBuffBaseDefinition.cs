using ProtoBuf;
using VRage.Game;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    /// <summary>
    /// Base definition of the survival buffs; it adds no fields to the component definition.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_SurvivalBuffBaseDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
    }
}
