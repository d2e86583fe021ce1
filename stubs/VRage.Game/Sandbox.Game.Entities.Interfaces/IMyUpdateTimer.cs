// Engine stand-in: a block whose timer ticks its components every given number of frames (0 stops it).
namespace Sandbox.Game.Entities.Interfaces
{
    public partial interface IMyUpdateTimer
    {
        void ChangeTimerTick(uint timeTickInFrames);
    }
}
