// Engine stand-in: a dialog that asks for a text; offline no one answers, so it only keeps its handlers.
using System;
using Sandbox.Graphics.GUI;
using VRage.Utils;

namespace Sandbox.Game.Screens
{
    public partial class MyGuiScreenDialogText : MyGuiScreenBase
    {
        public MyGuiScreenDialogText(string initialValue = null, MyStringId? caption = null, bool isNumericOnly = false, int maxLength = 0) { }

        public event Action<string> OnConfirmed;

        public event Action OnCancelled;

        public override string GetFriendlyName() => nameof(MyGuiScreenDialogText);
    }
}
