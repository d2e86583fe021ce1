// Engine stand-in: the definition of an entity component; its id is the component's builder type and subtype.
namespace VRage.Game
{
    public partial class MyComponentDefinitionBase : MyDefinitionBase
    {
    }
}
