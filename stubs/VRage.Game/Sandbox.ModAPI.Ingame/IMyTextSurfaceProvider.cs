// Engine stand-in: a block with screens, as scripts see it.
namespace Sandbox.ModAPI.Ingame
{
    public partial interface IMyTextSurfaceProvider
    {
        int SurfaceCount { get; }

        IMyTextSurface GetSurface(int index);
    }
}
