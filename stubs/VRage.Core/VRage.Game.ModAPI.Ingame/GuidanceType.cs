// Engine stand-in: settings enums of the programmable interface of combat blocks.
namespace VRage.Game.ModAPI.Ingame
{
    public enum GuidanceType
    {
        GuidanceBasic,
        GuidancePrediction,
    }

    public enum OffensiveCombatTargetPriority
    {
        Closest,
        Largest,
        Smallest,
    }
}
