// Engine stand-in: drone AI put into a grid's remote control; no grid here has one, so it is never put in.
namespace Sandbox.Game.Entities
{
    public static partial class MyDroneAI
    {
        public static bool SetAIToGrid(MyCubeGrid grid, string behaviour, float activationDistance) => false;
    }
}
