/*
 * Gives data binding typed access to five properties of MyModIoConsentViewModel, with one
 * IPropertyInfo class per property and no state in any of them. Each class reports the property
 * type and casts the target to the view model to read or write the member. MaxWidth and
 * BackgroundOverlay go through MyViewModelBase. Width, MaxWidth, BackgroundOverlay and
 * SteamTOURequired accept writes, while WarningVisible is only read. In every class the indexed
 * overloads ignore the index: GetValue returns null and SetValue does nothing.
 */
namespace EmptyKeys.UserInterface.Generated.ModIoConsentView_Bindings
{
	using System;
	using EmptyKeys.UserInterface;
	[global::System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyModIoConsentViewModel_Width_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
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
			// Width is read on MyModIoConsentViewModel itself. MaxWidth below goes through the
			// base type instead.
			return ((Sandbox.Game.Screens.ViewModels.MyModIoConsentViewModel)obj).Width;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// The cast unboxes, so a boxed 640f is stored as-is, while a boxed 640.0 double throws
		/// InvalidCastException.
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyModIoConsentViewModel)obj).Width = (float)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	[global::System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyModIoConsentViewModel_MaxWidth_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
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
			// The cast through MyViewModelBase picks the MaxWidth declared or inherited there, not
			// any member of the same name hidden in the derived view model.
			return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyModIoConsentViewModel)obj).MaxWidth;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyModIoConsentViewModel)obj).MaxWidth = (float)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	[global::System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyModIoConsentViewModel_BackgroundOverlay_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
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
			// A target that is not a MyModIoConsentViewModel fails at the inner cast before the
			// base-type cast is reached.
			return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyModIoConsentViewModel)obj).BackgroundOverlay;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyModIoConsentViewModel)obj).BackgroundOverlay = (EmptyKeys.UserInterface.Media.ColorW)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	[global::System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyModIoConsentViewModel_WarningVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		public System.Type PropertyType
		{	
			get	
			{
				return typeof(Visibility);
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
			return ((Sandbox.Game.Screens.ViewModels.MyModIoConsentViewModel)obj).WarningVisible;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// The body is empty, so a Visibility pushed from the view leaves WarningVisible unchanged,
		/// and values only flow from view model to view.
		/// </summary>
		public void SetValue(object obj, object value)
		{
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	[global::System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyModIoConsentViewModel_SteamTOURequired_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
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
			// The bool comes back boxed as true or false. A null target throws
			// NullReferenceException.
			return ((Sandbox.Game.Screens.ViewModels.MyModIoConsentViewModel)obj).SteamTOURequired;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// Only a boxed bool is accepted. Null or any other boxed type throws when unboxed.
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyModIoConsentViewModel)obj).SteamTOURequired = (bool)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}
