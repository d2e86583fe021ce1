// Engine stand-in: how far a character reaches to use things.
namespace Sandbox.Game
{
    public static partial class MyConstants
    {
        public const float DEFAULT_INTERACTIVE_DISTANCE = 5f;
    }
}
