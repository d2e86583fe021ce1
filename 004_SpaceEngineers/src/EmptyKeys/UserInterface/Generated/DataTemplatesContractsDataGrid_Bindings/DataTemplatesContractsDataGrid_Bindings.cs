using System;
using EmptyKeys.UserInterface;
using EmptyKeys.UserInterface.Data;

namespace EmptyKeys.UserInterface.Generated.DataTemplatesContractsDataGrid_Bindings
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelDeliver_IsDisabled_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelDeliver)obj).IsDisabled;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelEscort_Icon_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelEscort)obj).Icon;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelEscort)obj).Icon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelEscort_IsFactionIconVisible_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelEscort)obj).IsFactionIconVisible;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelEscort_FactionIconBackgroundColor_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelEscort)obj).FactionIconBackgroundColor;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelEscort)obj).FactionIconBackgroundColor = (EmptyKeys.UserInterface.Media.ColorW)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelEscort_FactionIcon_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelEscort)obj).FactionIcon;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelEscort)obj).FactionIcon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelEscort_FactionIconColor_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelEscort)obj).FactionIconColor;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelEscort)obj).FactionIconColor = (EmptyKeys.UserInterface.Media.ColorW)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelEscort_IsDisabled_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelEscort)obj).IsDisabled;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelFind_Icon_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelFind)obj).Icon;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelFind)obj).Icon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelFind_IsFactionIconVisible_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelFind)obj).IsFactionIconVisible;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelFind_FactionIconBackgroundColor_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelFind)obj).FactionIconBackgroundColor;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelFind)obj).FactionIconBackgroundColor = (EmptyKeys.UserInterface.Media.ColorW)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelFind_FactionIcon_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelFind)obj).FactionIcon;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelFind)obj).FactionIcon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelFind_FactionIconColor_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelFind)obj).FactionIconColor;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelFind)obj).FactionIconColor = (EmptyKeys.UserInterface.Media.ColorW)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelFind_IsDisabled_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelFind)obj).IsDisabled;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelGridHauling_Icon_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelGridHauling)obj).Icon;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelGridHauling)obj).Icon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelGridHauling_IsFactionIconVisible_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelGridHauling)obj).IsFactionIconVisible;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelGridHauling_FactionIconBackgroundColor_PropertyInfo : IPropertyInfo
	{
		
		public Type PropertyType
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
			return ((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelGridHauling)obj).FactionIconBackgroundColor;
		}
		
		public object GetValue(object obj, object[] index)
		{
			return null;
		}
		
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.Models.MyContractModel)(Sandbox.Game.Screens.Models.MyContractModelGridHauling)obj).FactionIconBackgroundColor = (EmptyKeys.UserInterface.Media.ColorW)value;
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}
