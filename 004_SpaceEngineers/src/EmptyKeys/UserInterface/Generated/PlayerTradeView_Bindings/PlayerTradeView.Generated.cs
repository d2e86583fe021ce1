namespace EmptyKeys.UserInterface.Generated.PlayerTradeView_Bindings
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyPlayerTradeViewModel_MaxWidth_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{

		public System.Type PropertyType
		{
			get
			{
				return typeof(float);
			}
		}

		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		public object GetValue(object obj)
		{
			return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj)).MaxWidth;
		}

		public object GetValue(object obj, object[] index)
		{
			return null;
		}

		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyViewModelBase)((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj)).MaxWidth = (float)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{ } 
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyPlayerTradeViewModel_BackgroundOverlay_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{

		public System.Type PropertyType
		{
			get
			{
				return typeof(EmptyKeys.UserInterface.Media.ColorW);
			}
		}

		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		public object GetValue(object obj)
		{
			return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj)).BackgroundOverlay;
		}

		public object GetValue(object obj, object[] index)
		{
			return null;
		}

		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyViewModelBase)((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj)).BackgroundOverlay = (EmptyKeys.UserInterface.Media.ColorW)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{ } 
	}
}
