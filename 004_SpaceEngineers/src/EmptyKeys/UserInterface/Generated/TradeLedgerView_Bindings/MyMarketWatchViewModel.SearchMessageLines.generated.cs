using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

using EmptyKeys.UserInterface.Controls;
using EmptyKeys.UserInterface.Data;

namespace EmptyKeys.UserInterface.Generated.TradeLedgerView_Bindings
{
	[GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyMarketWatchViewModel_SearchMessageLines_PropertyInfo : IPropertyInfo
	{
		public Type PropertyType { get { return typeof(System.Collections.Generic.List<string>); } }
		public bool IsResolved { get { return true; } }

		public object GetValue(object obj)
		{
			return ((global::Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchMessageLines;
		}

		public object GetValue(object obj, object[] index)
		{
			return ((global::Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchMessageLines[(int)index[0]];
		}

		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchMessageLines = (System.Collections.Generic.List<string>)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{
			((global::Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchMessageLines[(int)index[0]] = (string)value;
		}
	}
}
