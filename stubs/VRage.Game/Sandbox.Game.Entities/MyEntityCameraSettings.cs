// Engine stand-in: the camera settings of a controlled entity.
namespace Sandbox.Game.Entities
{
    public partial class MyEntityCameraSettings
    {
    }
}
