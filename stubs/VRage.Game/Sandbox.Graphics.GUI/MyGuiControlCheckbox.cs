// Engine stand-in: a check box; IsCheckedChanged is raised when its state changes.
using System;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlCheckbox : MyGuiControlBase
    {
        private bool m_isChecked;

        public MyGuiControlCheckbox(Vector2? position = null, Vector4? color = null, string toolTip = null, bool isChecked = false,
            MyGuiDrawAlignEnum originAlign = MyGuiDrawAlignEnum.HORISONTAL_CENTER_AND_VERTICAL_CENTER)
        {
            m_isChecked = isChecked;
            OriginAlign = originAlign;
        }

        public Action<MyGuiControlCheckbox> IsCheckedChanged;

        public bool IsChecked
        {
            get { return m_isChecked; }
            set
            {
                if (m_isChecked == value)
                    return;
                m_isChecked = value;
                IsCheckedChanged?.Invoke(this);
            }
        }
    }
}
