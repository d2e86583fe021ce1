// Engine stand-in: an automatic behaviour of a remote control.
namespace Sandbox.Game.Entities
{
    public partial interface IRemoteControlAutomaticBehaviour
    {
        void Update();
        void StopWorking();
    }
}
