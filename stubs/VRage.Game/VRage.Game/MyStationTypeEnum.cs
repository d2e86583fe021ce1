// Engine stand-in: the kinds of stations, and the relations between factions.
namespace VRage.Game
{
    public enum MyStationTypeEnum
    {
        OrbitalStation,
        Outpost,
        SpaceStation
    }

    public enum MyRelationsBetweenFactions
    {
        Neutral,
        Enemies,
        Friends
    }
}
