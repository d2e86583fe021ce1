namespace EmptyKeys.UserInterface.Generated
{
	using System.Xml.Serialization;
	using EmptyKeys.UserInterface.Controls;
	using EmptyKeys.UserInterface.Controls.ListView;
	using EmptyKeys.UserInterface.Core;
	using EmptyKeys.UserInterface.Controls.Input;
	using EmptyKeys.UserInterface.Media;
	using EmptyKeys.UserInterface.Controls.Media;
	using EmptyKeys.UserInterface.Markup;
	using EmptyKeys.UserInterface;
	using EmptyKeys.UserInterface.Controls.Primitives;
	using EmptyKeys.UserInterface.Input;
	using EmptyKeys.UserInterface.Media.Animation;
	using EmptyKeys.UserInterface.Media.Imaging;
	using EmptyKeys.UserInterface.Themes;
	using EmptyKeys.UserInterface.Renderers;
	using System.CodeDom.Compiler;
	using System.Runtime.CompilerServices;

	[GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public partial class ServicesTerminalView : UIRoot
	{
		#region Fields

		private Grid rootGrid;
		private Image e_0;
		private Grid e_1;
		private ImageButton e_2;
		private StackPanel e_3;
		private TextBlock e_4;
		private Border e_5;
		private TextBlock e_6;
		private TextBlock e_7;
		private TabControl e_8;
		#endregion
		public ServicesTerminalView() : 
				base()
		{
			this.Initialize();
		}

		public ServicesTerminalView(int width, int height) : 
				base(width, height)
		{
			this.Initialize();
		}
		private void Initialize()
		{
			Style registeredStyle = RootStyle.CreateRootStyle();
			registeredStyle.TargetType = this.GetType();
			this.Style = registeredStyle;
			this.InitializeComponent();
		}
	}
}
