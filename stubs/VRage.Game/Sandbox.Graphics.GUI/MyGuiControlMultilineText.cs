// Engine stand-in: a text box of several lines; the text is kept as it is appended.
using System;
using System.Text;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlMultilineText : MyGuiControlBase
    {
        public MyGuiControlMultilineText(float textScale = 1f, string font = null)
        {
        }

        public StringBuilder Text { get; } = new StringBuilder();

        public event Action<MyGuiControlBase, string> OnLinkClicked;

        public void Clear() => Text.Clear();

        public void AppendText(string text) => Text.Append(text);

        public void AppendLine() => Text.AppendLine();
    }
}
