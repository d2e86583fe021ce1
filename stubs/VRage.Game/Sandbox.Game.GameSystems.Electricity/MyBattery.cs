// Engine stand-in: a battery (a character's suit battery) and the source its charge is drawn from.
using Sandbox.Game.EntityComponents;

namespace Sandbox.Game.GameSystems.Electricity
{
    public partial class MyBattery
    {
        public MyResourceSourceComponent ResourceSource { get; } = new MyResourceSourceComponent();
    }
}
