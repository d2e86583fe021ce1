using Sandbox.Game.Screens.Models.ServicesTerminal;
using Sandbox.Game.Screens.ViewModels;
using Sandbox.Game.Screens.ViewModels.ServicesTerminal;
using System;
using System.Collections.ObjectModel;

namespace EmptyKeys.UserInterface.Generated.ServicesTerminalView_Bindings
{
	/// <summary>
	/// Defines bindings for MyServicesTerminalViewModel_RepairServiceViewModel property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyServicesTerminalViewModel_RepairServiceViewModel_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(MyRepairServiceViewModel);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyServicesTerminalViewModel)obj).RepairServiceViewModel;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyServicesTerminalViewModel)obj).RepairServiceViewModel = (MyRepairServiceViewModel)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyRepairServiceViewModel_IsServiceAvailable property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyRepairServiceViewModel_IsServiceAvailable_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(bool);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyRepairServiceViewModel)obj).IsServiceAvailable;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyRepairServiceViewModel)obj).IsServiceAvailable = (bool)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyRepairServiceViewModel_Grids property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyRepairServiceViewModel_Grids_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(ObservableCollection<MyServiceGridModel>);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyRepairServiceViewModel)obj).Grids;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return ((MyRepairServiceViewModel)obj).Grids[(int)index[0]];
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyRepairServiceViewModel)obj).Grids = (ObservableCollection<MyServiceGridModel>)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
			((MyRepairServiceViewModel)obj).Grids[(int)index[0]] = (MyServiceGridModel)value;
		}
	}
	
	/// <summary>
	/// Defines bindings for MyRepairServiceViewModel_SelectedGrid property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyRepairServiceViewModel_SelectedGrid_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(MyServiceGridModel);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyRepairServiceViewModel)obj).SelectedGrid;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyRepairServiceViewModel)obj).SelectedGrid = (MyServiceGridModel)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyRepairServiceViewModel_IsKeyboardLastUsed property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyRepairServiceViewModel_IsKeyboardLastUsed_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(bool);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyRepairServiceViewModel)obj).IsKeyboardLastUsed;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyRepairServiceViewModel_IsGenerateEnabled property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyRepairServiceViewModel_IsGenerateEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(bool);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyRepairServiceViewModel)obj).IsGenerateEnabled;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyRepairServiceViewModel)obj).IsGenerateEnabled = (bool)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyRepairServiceViewModel_ActiveQuote property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyRepairServiceViewModel_ActiveQuote_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(MyServiceQuoteModel);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyRepairServiceViewModel)obj).ActiveQuote;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyRepairServiceViewModel)obj).ActiveQuote = (MyServiceQuoteModel)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyRepairServiceViewModel_IsActiveQuoteVisible property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyRepairServiceViewModel_IsActiveQuoteVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(bool);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyRepairServiceViewModel)obj).IsActiveQuoteVisible;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyRepairServiceViewModel)obj).IsActiveQuoteVisible = (bool)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyServiceQuoteModel_TotalBlocks property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyServiceQuoteModel_TotalBlocks_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(int);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyServiceQuoteModel)obj).TotalBlocks;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyServiceQuoteModel)obj).TotalBlocks = (int)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyServiceQuoteModel_DamagedBlocks property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyServiceQuoteModel_DamagedBlocks_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(int);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyServiceQuoteModel)obj).DamagedBlocks;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyServiceQuoteModel)obj).DamagedBlocks = (int)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyRepairServiceViewModel_IsAcceptOfferEnabled property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyRepairServiceViewModel_IsAcceptOfferEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(bool);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyRepairServiceViewModel)obj).IsAcceptOfferEnabled;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyRepairServiceViewModel)obj).IsAcceptOfferEnabled = (bool)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyRepairServiceViewModel_IsRejectOfferEnabled property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyRepairServiceViewModel_IsRejectOfferEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(bool);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyRepairServiceViewModel)obj).IsRejectOfferEnabled;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyRepairServiceViewModel)obj).IsRejectOfferEnabled = (bool)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyRepairServiceViewModel_IsPCUInfoVisible property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyRepairServiceViewModel_IsPCUInfoVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(bool);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyRepairServiceViewModel)obj).IsPCUInfoVisible;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyRepairServiceViewModel)obj).IsPCUInfoVisible = (bool)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyRepairServiceViewModel_AvailablePCU property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyRepairServiceViewModel_AvailablePCU_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(int);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyRepairServiceViewModel)obj).AvailablePCU;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyRepairServiceViewModel)obj).AvailablePCU = (int)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyRepairServiceViewModel_MaxPCU property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyRepairServiceViewModel_MaxPCU_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(int);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyRepairServiceViewModel)obj).MaxPCU;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyRepairServiceViewModel)obj).MaxPCU = (int)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyRepairServiceViewModel_IsUnlimitedPCUVisible property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyRepairServiceViewModel_IsUnlimitedPCUVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(bool);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyRepairServiceViewModel)obj).IsUnlimitedPCUVisible;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	/// <summary>
	/// Defines bindings for MyRepairServiceViewModel_IsJoystickLastUsed property
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyRepairServiceViewModel_IsJoystickLastUsed_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public Type PropertyType
		{
			get
			{
				return typeof(bool);
			}
		}

		/// <summary>
		/// Gets the value indicating whether this instance is resolved
		/// </summary>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj)
		{
			return ((MyRepairServiceViewModel)obj).IsJoystickLastUsed;
		}
		
		/// <summary>
		/// Gets the value of the property
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((MyRepairServiceViewModel)obj).IsJoystickLastUsed = (bool)value;
		}
		
		/// <summary>
		/// Sets the value of the property
		/// </summary>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}
