// Engine stand-in: a control of a GUI screen: where it is, its size and the state the game sets; offline nothing is drawn.
using System;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlBase
    {
        private bool m_visible = true;

        public string Name { get; set; }
        public Vector2 Position { get; set; }
        public float PositionX { get => Position.X; set => Position = new Vector2(value, Position.Y); }
        public float PositionY { get => Position.Y; set => Position = new Vector2(Position.X, value); }
        public virtual Vector2 Size { get; set; }
        public MyGuiDrawAlignEnum OriginAlign { get; set; }
        public bool Visible
        {
            get { return m_visible; }
            set
            {
                if (m_visible == value)
                    return;
                m_visible = value;
                VisibleChanged?.Invoke(this, value);
            }
        }

        public bool Enabled { get; set; } = true;
        public bool HasHighlight { get; set; }
        public bool CanFocusChildren { get; set; }
        public bool CanPlaySoundOnMouseOver { get; set; } = true;
        public float Alpha { get; set; } = 1f;
        public bool CanHaveFocus { get; set; }
        public object UserData { get; set; }
        public Vector4 ColorMask { get; set; }
        public bool BorderEnabled { get; set; }
        public Vector4 BorderColor { get; set; }
        public int BorderSize { get; set; }
        public MyGuiCompositeTexture BackgroundTexture { get; set; }
        public MyStringId GamepadHelpTextId { get; set; }
        public string ToolTip { get; private set; }

        public bool HasFocus { get; private set; }

        public void SetToolTip(string toolTip) => ToolTip = toolTip;

        public void SetToolTip(MyStringId toolTip) => ToolTip = toolTip.String;

        public virtual MyGuiControlBase HandleInput() => null;

        public event Action<object, bool> VisibleChanged;
        public event Action<MyGuiControlBase, bool> FocusChanged;
        public event Action<MyGuiControlBase> HighlightChanged;

        public void OnFocusChanged(bool focus)
        {
            HasFocus = focus;
            FocusChanged?.Invoke(this, focus);
        }

        public Vector2 GetPositionAbsoluteTopLeft() => Position;

        public Vector2 GetPositionAbsoluteBottomRight() => Position + Size;
    }
}
