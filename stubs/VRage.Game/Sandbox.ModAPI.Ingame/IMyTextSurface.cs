// Engine stand-in: a screen as scripts see it: the script it runs.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyTextSurface
    {
        string Script { get; set; }
    }
}
