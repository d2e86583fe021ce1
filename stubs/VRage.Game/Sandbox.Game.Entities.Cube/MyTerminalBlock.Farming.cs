// Engine stand-in: the block's detailed info is rebuilt at once when marked dirty (no terminal screen is open offline).
using System;
using System.Text;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyTerminalBlock
    {
        public event Action<StringBuilder> OnDetailedInfoUpdate;

        public void SetDetailedInfoDirty()
        {
            RefreshCustomInfo();
            OnDetailedInfoUpdate?.Invoke(DetailedInfo);
        }

        public void SetDetailedInfoDirtyIfCurrentlyOpenInTerminal() { }

        public void ClearDetailedInfo() => DetailedInfo.Clear();

        public void RaisePropertiesChanged() { }
    }
}
