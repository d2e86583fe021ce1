// Engine stand-in: the hooks components use on a functional block: its update before the next frame, its custom info and its
// emissive lights (nothing is drawn offline) (see MyFunctionalBlock).
using System;
using System.Text;
using VRage.Utils;

namespace Sandbox.Game.Entities.Cube
{
    public partial class MyFunctionalBlock
    {
        public event Action OnUpdateBeforenextFrame;
        public event Action<MyTerminalBlock, StringBuilder> AppendingCustomInfo;
        public event Func<MyStringHash?> GetEmissiveStateHashFromComponent;

        public bool HandleEmissiveStateChange { get; set; } = true;

        public override void UpdateOnceBeforeFrame()
        {
            base.UpdateOnceBeforeFrame();
            OnUpdateBeforenextFrame?.Invoke();
        }
    }
}
