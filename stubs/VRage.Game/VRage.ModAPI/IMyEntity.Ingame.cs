// Engine stand-in: a mod entity is a script entity too (see IMyEntity).
namespace VRage.ModAPI
{
    public partial interface IMyEntity : VRage.Game.ModAPI.Ingame.IMyEntity
    {
    }
}
