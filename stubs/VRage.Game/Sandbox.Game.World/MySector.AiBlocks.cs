// Engine stand-in: the sector's environment definition: the ships' speed limits (see MySector).
using Sandbox.Definitions;

namespace Sandbox.Game.World
{
    public static partial class MySector
    {
        public static MyEnvironmentDefinition EnvironmentDefinition { get; set; } = new MyEnvironmentDefinition();
    }
}
