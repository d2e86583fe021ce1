// Engine stand-in: whether AI blocks leave an agent alone (see MyAgentDefinition).
namespace Sandbox.Definitions
{
    public partial class MyAgentDefinition
    {
        public bool IgnoredByAITargeting;
    }
}
