/*
 * Gives data binding typed read and write access to five properties of MyEditFactionIconViewModel,
 * with one IPropertyInfo class per property. Each class reports the property's type through
 * PropertyType. Its GetValue and SetValue cast the untyped target to the view model and touch the
 * member directly. No class holds fields, so one instance can serve any number of view models, and
 * its methods can be called in any order.
 */
namespace EmptyKeys.UserInterface.Generated.EditFactionIconView_Gamepad_Bindings
{
	using System;
	using EmptyKeys.UserInterface;
	/// <summary>
	/// MaxWidth is reached through MyViewModelBase, so the member visible on the base type is used
	/// even if the derived view model declares one with the same name.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyEditFactionIconViewModel_MaxWidth_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		public System.Type PropertyType
		{	
			get	
			{
				return typeof(float);
			}
		}
		
		/// <summary>
		/// Always true, because the target type and member are fixed in code and nothing is left to
		/// look up.
		/// </summary>
		public bool IsResolved
		{	
			get	
			{
				return true;
			}
		}
		
		public object GetValue(object obj)
		{
			// A target of another type throws InvalidCastException. A null target passes the casts
			// and throws NullReferenceException on member access. The float is returned boxed.
			return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyEditFactionIconViewModel)obj).MaxWidth;
		}
		
		/// <summary>
		/// These properties take no index, so this overload returns null for any index, and the
		/// indexed SetValue below does nothing.
		/// </summary>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// value must be exactly a boxed float. A boxed 1.5f works, but a boxed 1.5 double or a
		/// boxed int throws InvalidCastException, and null throws NullReferenceException when
		/// unboxed.
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyEditFactionIconViewModel)obj).MaxWidth = (float)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	/// <summary>
	/// BackgroundOverlay is read and written through MyViewModelBase, the same way as MaxWidth.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyEditFactionIconViewModel_BackgroundOverlay_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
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
			return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyEditFactionIconViewModel)obj).BackgroundOverlay;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyEditFactionIconViewModel)obj).BackgroundOverlay = (EmptyKeys.UserInterface.Media.ColorW)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	/// <summary>
	/// FactionColor is reached on MyEditFactionIconViewModel itself, with no cast to the base type.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyEditFactionIconViewModel_FactionColor_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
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
			return ((Sandbox.Game.Screens.ViewModels.MyEditFactionIconViewModel)obj).FactionColor;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyEditFactionIconViewModel)obj).FactionColor = (EmptyKeys.UserInterface.Media.ColorW)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	[global::System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyEditFactionIconViewModel_FactionIconBitmap_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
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
			return ((Sandbox.Game.Screens.ViewModels.MyEditFactionIconViewModel)obj).FactionIconBitmap;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		/// <summary>
		/// BitmapImage is a reference type, so a null value passes the cast and clears the view
		/// model's image instead of throwing.
		/// </summary>
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyEditFactionIconViewModel)obj).FactionIconBitmap = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	/// <summary>
	/// The binding reaches IconColorInternal directly on the view model type, like FactionColor.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyEditFactionIconViewModel_IconColorInternal_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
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
			return ((Sandbox.Game.Screens.ViewModels.MyEditFactionIconViewModel)obj).IconColorInternal;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyEditFactionIconViewModel)obj).IconColorInternal = (EmptyKeys.UserInterface.Media.ColorW)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}
