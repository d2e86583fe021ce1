// Engine stand-in: the station's faction and safe zone.
namespace VRage.Game.ModAPI
{
    public partial interface IMyFactionStation
    {
        long FactionId { get; }

        long SafeZoneEntityId { get; }
    }
}
