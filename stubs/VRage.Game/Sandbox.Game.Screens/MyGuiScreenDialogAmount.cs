// Engine stand-in: a dialog that asks for an amount between limits; offline no one answers, so it only keeps its handlers.
using System;
using Sandbox.Graphics.GUI;
using VRage.Utils;

namespace Sandbox.Game.Screens
{
    public partial class MyGuiScreenDialogAmount : MyGuiScreenBase
    {
        public MyGuiScreenDialogAmount(float min, float max, MyStringId caption, int minMaxDecimalDigits = 3, bool writeAsInteger = false, float? defaultAmount = null, float backgroundTransition = 0f, float guiTransition = 0f) { }

        public event Action<float> OnConfirmed;

        public event Action OnCancelled;

        public override string GetFriendlyName() => nameof(MyGuiScreenDialogAmount);
    }
}
