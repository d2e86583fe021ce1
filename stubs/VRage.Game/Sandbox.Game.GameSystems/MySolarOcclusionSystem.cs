// Engine stand-in: finds the part of a block that says whether it is shaded from the sun.
using Sandbox.Game.Entities;
using Sandbox.ModAPI;

namespace Sandbox.Game.GameSystems
{
    public static partial class MySolarOcclusionSystem
    {
        public static IMySolarOccludable GetSolarOccludable(MyCubeBlock block) => block?.Components.Get<IMySolarOccludable>();
    }
}
