// Engine stand-in: a button drawn as an image; offline it is never clicked.
using System;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public enum MyGuiControlHighlightType
    {
        NEVER,
        WHEN_ACTIVE,
        WHEN_CURSOR_OVER,
        FORCED
    }

    public partial class MyGuiControlImageButton : MyGuiControlBase
    {
        public MyGuiControlImageButton(string name = null, Vector2? position = null, Vector2? size = null, Vector4? colorMask = null, MyGuiDrawAlignEnum originAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER,
            MyGuiControlHighlightType highlightType = MyGuiControlHighlightType.WHEN_ACTIVE, Action<MyGuiControlImageButton> onButtonClick = null, Action<MyGuiControlImageButton> onButtonMouseOver = null,
            float textScale = 1f)
        {
            Name = name;
            Position = position ?? Vector2.Zero;
            Size = size ?? Vector2.Zero;
            TextScale = textScale;
            if (onButtonClick != null)
                ButtonClicked += onButtonClick;
            OriginAlign = originAlign;
        }

        public StyleDefinition Style { get; private set; }
        public string Text { get; set; }
        public float TextScale { get; set; } = 1f;

        public event Action<MyGuiControlImageButton> ButtonClicked;

        public void ApplyStyle(StyleDefinition style) => Style = style;

        public partial class StyleDefinition
        {
            public StateDefinition Active { get; set; }
            public StateDefinition Disabled { get; set; }
            public StateDefinition Normal { get; set; }
            public StateDefinition Highlight { get; set; }
            public StateDefinition ActiveHighlight { get; set; }
            public MyGuiBorderThickness Padding { get; set; }
        }

        public partial class StateDefinition
        {
            public MyGuiCompositeTexture Texture { get; set; }
            public string Font { get; set; }
        }
    }
}
