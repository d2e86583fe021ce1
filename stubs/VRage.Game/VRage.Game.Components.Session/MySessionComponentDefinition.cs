// Engine stand-in: the definition of a session component.
namespace VRage.Game.Components.Session
{
    public partial class MySessionComponentDefinition : MyDefinitionBase
    {
    }
}
