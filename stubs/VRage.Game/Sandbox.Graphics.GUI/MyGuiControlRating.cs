// Engine stand-in: a rating shown as stars.
namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlRating : MyGuiControlBase
    {
        public MyGuiControlRating(int value = 0, int maxValue = 10, int stepSize = 1)
        {
            Value = value;
            MaxValue = maxValue;
        }

        public int Value { get; set; }
        public int MaxValue { get; set; }
    }
}
