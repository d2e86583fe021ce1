// Engine stand-in: how hot or cold it is, from extreme freeze to extreme heat.
namespace Sandbox.Game.SessionComponents
{
    public enum MyTemperatureLevel
    {
        ExtremeFreeze,
        Freeze,
        Cozy,
        Hot,
        ExtremeHot
    }
}
