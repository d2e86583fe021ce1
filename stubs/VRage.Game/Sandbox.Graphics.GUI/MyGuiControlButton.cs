// Engine stand-in: a GUI button; ButtonClicked is raised when it is pressed.
using System;
using System.Text;
using VRage.Game;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlButton : MyGuiControlBase
    {
        public MyGuiControlButton() { }

        public MyGuiControlButton(Vector2? position, MyGuiControlButtonStyleEnum visualStyle = MyGuiControlButtonStyleEnum.Default, Vector2? size = null, Vector4? colorMask = null,
            MyGuiDrawAlignEnum originAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER, string toolTip = null, StringBuilder text = null, float textScale = 1f,
            Action<MyGuiControlButton> onButtonClick = null, bool isAutoEllipsisEnabled = false)
        {
            Position = position ?? Vector2.Zero;
            VisualStyle = visualStyle;
            TextScale = textScale;
            IsAutoEllipsisEnabled = isAutoEllipsisEnabled;
            Size = size ?? Vector2.Zero;
            OriginAlign = originAlign;
            Text = text?.ToString();
            if (toolTip != null)
                SetToolTip(toolTip);
            if (onButtonClick != null)
                ButtonClicked += onButtonClick;
        }

        public string Text { get; set; }
        public float TextScale { get; set; } = 1f;
        public string TextFont { get; set; } = "Blue";
        public bool Checked { get; set; }
        public bool ForceHighlight { get; set; }
        public bool IsAutoEllipsisEnabled { get; set; }
        public bool IsAutoScaleEnabled { get; set; }
        public StyleDefinition CustomStyle { get; set; }

        /// <summary>Presses the button as a click does: raises ButtonClicked.</summary>
        public void PressButton(bool playSound = false) => ButtonClicked?.Invoke(this);

        public void RaiseButtonClicked() => ButtonClicked?.Invoke(this);
        public MyGuiControlButtonStyleEnum VisualStyle { get; set; }

        public event Action<MyGuiControlButton> ButtonClicked;

        public static StyleDefinition GetVisualStyle(MyGuiControlButtonStyleEnum style) => new StyleDefinition();

        public partial class StyleDefinition
        {
            public MyGuiCompositeTexture NormalTexture { get; set; } = new MyGuiCompositeTexture();
        }
    }
}
