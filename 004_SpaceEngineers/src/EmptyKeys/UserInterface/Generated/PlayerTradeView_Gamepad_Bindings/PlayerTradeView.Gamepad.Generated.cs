namespace EmptyKeys.UserInterface.Generated.PlayerTradeView_Gamepad_Bindings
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

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyPlayerTradeViewModel_InventoryItems_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{

		public System.Type PropertyType
		{
			get
			{
				return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryItemModel>);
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
			return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).InventoryItems;
		}

		public object GetValue(object obj, object[] index)
		{
			return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).InventoryItems[(int)index[0]];
		}

		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).InventoryItems = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryItemModel>)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{
			((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).InventoryItems[(int)index[0]] = (Sandbox.Game.Screens.Models.MyInventoryItemModel)value;
		} 
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyPlayerTradeViewModel_SelectedInventoryItem_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{

		public System.Type PropertyType
		{
			get
			{
				return typeof(Sandbox.Game.Screens.Models.MyInventoryItemModel);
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
			return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).SelectedInventoryItem;
		}

		public object GetValue(object obj, object[] index)
		{
			return null;
		}

		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).SelectedInventoryItem = (Sandbox.Game.Screens.Models.MyInventoryItemModel)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{ } 
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyInventoryItemModel_Icon_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{

		public System.Type PropertyType
		{
			get
			{
				return typeof(EmptyKeys.UserInterface.Media.Imaging.BitmapImage);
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
			return ((Sandbox.Game.Screens.Models.MyInventoryItemModel)obj).Icon;
		}

		public object GetValue(object obj, object[] index)
		{
			return null;
		}

		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.Models.MyInventoryItemModel)obj).Icon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{ } 
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyPlayerTradeViewModel_LocalPlayerOfferItems_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{

		public System.Type PropertyType
		{
			get
			{
				return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryItemModel>);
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
			return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).LocalPlayerOfferItems;
		}

		public object GetValue(object obj, object[] index)
		{
			return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).LocalPlayerOfferItems[(int)index[0]];
		}

		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).LocalPlayerOfferItems = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryItemModel>)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{
			((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).LocalPlayerOfferItems[(int)index[0]] = (Sandbox.Game.Screens.Models.MyInventoryItemModel)value;
		} 
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyPlayerTradeViewModel_SelectedOfferItem_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{

		public System.Type PropertyType
		{
			get
			{
				return typeof(Sandbox.Game.Screens.Models.MyInventoryItemModel);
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
			return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).SelectedOfferItem;
		}

		public object GetValue(object obj, object[] index)
		{
			return null;
		}

		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).SelectedOfferItem = (Sandbox.Game.Screens.Models.MyInventoryItemModel)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{ } 
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyPlayerTradeViewModel_LocalPlayerOfferCurrencyMaximum_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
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
			return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).LocalPlayerOfferCurrencyMaximum;
		}

		public object GetValue(object obj, object[] index)
		{
			return null;
		}

		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).LocalPlayerOfferCurrencyMaximum = (float)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{ } 
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyPlayerTradeViewModel_LocalPlayerOfferPcu_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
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
			return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).LocalPlayerOfferPcu;
		}

		public object GetValue(object obj, object[] index)
		{
			return null;
		}

		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).LocalPlayerOfferPcu = (float)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{ } 
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyPlayerTradeViewModel_OtherPlayerOfferItems_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{

		public System.Type PropertyType
		{
			get
			{
				return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryItemModel>);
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
			return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).OtherPlayerOfferItems;
		}

		public object GetValue(object obj, object[] index)
		{
			return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).OtherPlayerOfferItems[(int)index[0]];
		}

		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).OtherPlayerOfferItems = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryItemModel>)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{
			((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).OtherPlayerOfferItems[(int)index[0]] = (Sandbox.Game.Screens.Models.MyInventoryItemModel)value;
		} 
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyPlayerTradeViewModel_IsSubmitOfferEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{

		public System.Type PropertyType
		{
			get
			{
				return typeof(bool);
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
			return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).IsSubmitOfferEnabled;
		}

		public object GetValue(object obj, object[] index)
		{
			return null;
		}

		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).IsSubmitOfferEnabled = (bool)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{ } 
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyPlayerTradeViewModel_IsAcceptVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{

		public System.Type PropertyType
		{
			get
			{
				return typeof(bool);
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
			return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).IsAcceptVisible;
		}

		public object GetValue(object obj, object[] index)
		{
			return null;
		}

		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).IsAcceptVisible = (bool)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{ } 
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyPlayerTradeViewModel_IsAcceptEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{

		public System.Type PropertyType
		{
			get
			{
				return typeof(bool);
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
			return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).IsAcceptEnabled;
		}

		public object GetValue(object obj, object[] index)
		{
			return null;
		}

		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)obj).IsAcceptEnabled = (bool)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{ } 
	}
}
