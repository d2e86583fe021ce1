// Engine stand-in: the value a stat starts at (its definition's).
namespace Sandbox.Game.Entities
{
    public partial class MyEntityStat
    {
        public float DefaultValue => StatDefinition.DefaultValue;
    }
}
