// Engine stand-in: a GPS point's hash follows its fields, so there is nothing to update.
namespace Sandbox.Game.Screens.Helpers
{
    public partial class MyGps
    {
        public void UpdateHash() { }
    }
}
