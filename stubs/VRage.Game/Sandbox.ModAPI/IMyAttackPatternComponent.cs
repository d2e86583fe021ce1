// Engine stand-in: an attack pattern of the offensive combat block.
namespace Sandbox.ModAPI
{
    public partial interface IMyAttackPatternComponent : Ingame.IMyAttackPatternComponent
    {
        long AttackPatternId { get; }
        VRage.Utils.MyStringId AttackPatternName { get; }
        void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock;
        void AppendCustomInfo(System.Text.StringBuilder stringBuilder);
        bool IsSelected { get; set; }
        bool HasEnemy { get; }
    }
}
