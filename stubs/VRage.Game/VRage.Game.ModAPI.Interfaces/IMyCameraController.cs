// Engine stand-in: what the camera follows.
namespace VRage.Game.ModAPI.Interfaces
{
    public partial interface IMyCameraController
    {
    }
}
