using System;
using System.CodeDom.Compiler;

using EmptyKeys.UserInterface.Controls;
using EmptyKeys.UserInterface.Data;

namespace EmptyKeys.UserInterface.Generated.TradeLedgerView_Bindings
{
	[GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyMarketWatchViewModel_SearchResults_PropertyInfo : IPropertyInfo
	{
		public Type PropertyType { get { return typeof(System.Collections.ObjectModel.ObservableCollection<global::Sandbox.Game.Screens.Models.MyMarketWatchItemModel>); } }
		public bool IsResolved { get { return true; } }

		public object GetValue(object obj)
		{
			return ((global::Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchResults;
		}

		public object GetValue(object obj, object[] index)
		{
			return ((global::Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchResults[(int)index[0]];
		}

		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchResults = (System.Collections.ObjectModel.ObservableCollection<global::Sandbox.Game.Screens.Models.MyMarketWatchItemModel>)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{
			((global::Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchResults[(int)index[0]] = (global::Sandbox.Game.Screens.Models.MyMarketWatchItemModel)value;
		}
	}
}
