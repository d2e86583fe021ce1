// Engine stand-in: a grid's landing gears.
using Sandbox.Game.Entities;

namespace Sandbox.Game.GameSystems
{
    public partial class MyGridLandingSystem
    {
        public MyMultipleEnabledEnum Locked { get; set; } = MyMultipleEnabledEnum.NoObjects;
    }
}
