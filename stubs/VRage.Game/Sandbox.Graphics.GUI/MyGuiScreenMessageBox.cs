// Engine stand-in: a message box; offline nobody answers it.
using System;
using System.Text;

namespace Sandbox.Graphics.GUI
{
    public enum MyMessageBoxStyleEnum
    {
        Error,
        Info
    }

    public enum MyMessageBoxButtonsType
    {
        NONE,
        OK,
        YES_NO,
        YES_NO_CANCEL
    }

    public partial class MyGuiScreenMessageBox : MyGuiScreenBase
    {
        public enum ResultEnum
        {
            YES,
            NO,
            CANCEL
        }

        public MyGuiScreenMessageBox(StringBuilder messageText, StringBuilder messageCaption, Action<ResultEnum> callback)
        {
            MessageText = messageText;
        }

        public bool SkipTransition { get; set; }
        public bool InstantClose { get; set; } = true;
        public StringBuilder MessageText { get; }

        public override string GetFriendlyName() => "MyGuiScreenMessageBox";
    }
}
