// Engine stand-in: who controls an entity.
namespace VRage.Game.ModAPI
{
    public partial interface IMyControllerInfo
    {
    }
}
