// Engine stand-in: the world settings the new game screens edit.
namespace VRage.Game
{
    public partial class MyObjectBuilder_SessionSettings
    {
        public bool EnableCopyPaste = true;
        public short MaxBackupSaves = 5;
        public int TotalPCU = 600000;
    }
}
