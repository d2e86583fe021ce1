using EmptyKeys.UserInterface.Data;
using Sandbox.Game.Screens.ViewModels.ServicesTerminal;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;

namespace EmptyKeys.UserInterface.Generated.ServicesTerminalView_Bindings
{
	[GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyStoredGridsViewModel_GridItems_PropertyInfo : IPropertyInfo
	{
		public Type PropertyType
		{
			get
			{
				return typeof(ObservableCollection<MyGridStorageItemModel>);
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
			return ((MyStoredGridsViewModel)obj).GridItems;
		}

		public object GetValue(object obj, object[] index)
		{
			return ((MyStoredGridsViewModel)obj).GridItems[(int)index[0]];
		}

		public void SetValue(object obj, object value)
		{
			((MyStoredGridsViewModel)obj).GridItems = (ObservableCollection<MyGridStorageItemModel>)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{
			((MyStoredGridsViewModel)obj).GridItems[(int)index[0]] = (MyGridStorageItemModel)value;
		}
	}
}
