using EmptyKeys.UserInterface.Data;
using EmptyKeys.UserInterface.Media;
using Sandbox.Game.Screens.ViewModels.ServicesTerminal;
using System;
using System.CodeDom.Compiler;

namespace EmptyKeys.UserInterface.Generated.ServicesTerminalView_Bindings
{
	[GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyServicesTerminalViewModel_BackgroundOverlay_PropertyInfo : IPropertyInfo
	{
		public Type PropertyType
		{
			get
			{
				return typeof(ColorW);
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
			return ((MyServicesTerminalViewModel)obj).BackgroundOverlay;
		}

		public object GetValue(object obj, object[] index)
		{
			return null;
		}

		public void SetValue(object obj, object value)
		{
			((MyServicesTerminalViewModel)obj).BackgroundOverlay = (ColorW)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}
