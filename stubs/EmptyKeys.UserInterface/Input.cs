// UI framework stand-in: input bindings (gamepad and keys) that carry a bound command, and gamepad help attachments.
namespace EmptyKeys.UserInterface.Input
{
	public enum GamepadInput { A, AButton, B, ButtonA, ButtonX, ButtonY, X, Y, YButton, DpadDownLeft, RightThumbPressed }
	public enum ModifierKeys { None, Control }
	public enum KeyCode { Escape, Enter }

	public partial class InputBinding : DependencyObject
	{
		public static readonly DependencyProperty CommandProperty = new DependencyProperty("Command");

		public InputGesture Gesture { get; set; }
		public object CommandParameter { get; set; }
	}

	public partial class InputGesture
	{
	}

	public partial class GamepadBinding : InputBinding
	{
	}

	public partial class GamepadGesture : InputGesture
	{
		public GamepadGesture(GamepadInput input)
		{
			Input = input;
		}

		public GamepadInput Input { get; }
	}

	public partial class KeyBinding : InputBinding
	{
	}

	public partial class KeyGesture : InputGesture
	{
		public KeyGesture(KeyCode key, ModifierKeys modifiers, string displayString)
		{
			Key = key;
			Modifiers = modifiers;
		}

		public KeyCode Key { get; }
		public ModifierKeys Modifiers { get; }
	}

	public static partial class GamepadHelp
	{
		public static void SetTargetName(UIElement element, string name) { }
		public static void SetTabIndexUp(UIElement element, int index) { }
		public static void SetTabIndexDown(UIElement element, int index) { }
		public static void SetTabIndexLeft(UIElement element, int index) { }
		public static void SetTabIndexRight(UIElement element, int index) { }
	}
}
