// Engine stand-in: the station's name.
namespace VRage.Game.ModAPI
{
    public partial interface IMyFactionStation
    {
        string Name { get; }
    }
}
