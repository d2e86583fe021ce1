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
        public MyGuiControlImageButton(string name = null, Vector2? position = null, Vector2? size = null, MyGuiDrawAlignEnum originAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER,
            MyGuiControlHighlightType highlightType = MyGuiControlHighlightType.WHEN_ACTIVE, Action<MyGuiControlImageButton> onButtonClick = null, Action<MyGuiControlImageButton> onButtonMouseOver = null)
        {
            Name = name;
            OriginAlign = originAlign;
        }

        public StyleDefinition Style { get; private set; }

        public void ApplyStyle(StyleDefinition style) => Style = style;

        public partial class StyleDefinition
        {
            public StateDefinition Normal { get; set; }
            public StateDefinition Highlight { get; set; }
            public StateDefinition ActiveHighlight { get; set; }
        }

        public partial class StateDefinition
        {
            public MyGuiCompositeTexture Texture { get; set; }
        }
    }
}
