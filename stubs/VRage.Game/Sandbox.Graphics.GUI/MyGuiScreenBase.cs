// Engine stand-in: a GUI screen; offline none is drawn, and one closes when the game closes it.
using System;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public abstract partial class MyGuiScreenBase : IMyGuiControlsParent
    {
        /// <summary>Raised with the screen and whether the game is unloading.</summary>
        public event Action<MyGuiScreenBase, bool> Closed;

        // A screen's place, size, colors, controls and focus; closing it now is closing it.
        protected const string GAMEPAD_HELP_LABEL_NAME = "GamepadHelp";

        protected Vector4? m_backgroundColor;
        protected Vector4? m_backgroundFadeColor;
        protected float m_transitionAlpha = 1f;
        protected MyGuiControlLabel m_gamepadHelpLabel;
        private bool m_visible = true;

        protected MyGuiScreenBase()
        {
        }

        protected MyGuiScreenBase(Vector2? position = null, Vector4? backgroundColor = null, Vector2? size = null, bool isTopMostScreen = false,
            string backgroundTexture = null, float backgroundTransition = 0f, float guiTransition = 0f)
        {
            Position = position ?? Vector2.Zero;
            m_backgroundColor = backgroundColor;
            Size = size;
        }

        public Vector2 Position { get; set; }
        public Vector2? Size { get; set; }
        public bool EnabledBackgroundFade { get; set; }
        public MyGuiControls Controls { get; } = new MyGuiControls();
        public MyGuiControlBase FocusedControl { get; set; }
        public MyStringId GamepadHelpTextId { get; set; }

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

        public event Action<object, bool> VisibleChanged;

        public Vector2 GetPosition() => Position;

        protected virtual void Canceling() => CloseScreen();

        public void CloseScreenNow() => CloseScreen();

        // A screen's lifecycle: content loads when it is added, closing removes it and raises Closed.
        public abstract string GetFriendlyName();

        public virtual void LoadContent()
        {
        }

        public virtual void RecreateControls(bool constructor)
        {
        }

        public virtual bool Update(bool hasFocus) => true;

        public virtual void HandleInput(bool receivedFocusInThisUpdate)
        {
        }

        public virtual bool Draw() => true;

        protected virtual void OnClosed()
        {
        }

        public virtual bool CloseScreen(bool isUnloading = false)
        {
            MyScreenManager.RemoveScreen(this);
            OnClosed();
            Closed?.Invoke(this, isUnloading);
            return true;
        }
    }
}
