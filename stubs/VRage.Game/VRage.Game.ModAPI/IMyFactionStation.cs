// Engine stand-in: the mod interface of a faction's station.
using VRageMath;

namespace VRage.Game.ModAPI
{
    public interface IMyFactionStation
    {
        long Id { get; }

        Vector3D Position { get; }

        MyStationTypeEnum Type { get; }

        string Name { get; }

        long FactionId { get; }

        long SafeZoneEntityId { get; }
    }
}
