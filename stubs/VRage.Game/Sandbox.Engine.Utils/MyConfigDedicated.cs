// Engine stand-in: a dedicated server's settings.
namespace Sandbox.Engine.Utils
{
    public partial class MyConfigDedicated
    {
        public int SpamMessagesTime { get; set; }
    }
}
