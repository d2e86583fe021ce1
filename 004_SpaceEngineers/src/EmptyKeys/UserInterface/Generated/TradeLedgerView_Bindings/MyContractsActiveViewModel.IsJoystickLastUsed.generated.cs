using System;
using System.CodeDom.Compiler;

using EmptyKeys.UserInterface.Controls;
using EmptyKeys.UserInterface.Data;

namespace EmptyKeys.UserInterface.Generated.TradeLedgerView_Bindings
{
	[GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractsActiveViewModel_IsJoystickLastUsed_PropertyInfo : IPropertyInfo
	{
		public Type PropertyType { get { return typeof(bool); } }
		public bool IsResolved { get { return true; } }

		public object GetValue(object obj)
		{
			return ((global::Sandbox.Game.Screens.ViewModels.MyViewModelBase)((global::Sandbox.Game.Screens.ViewModels.MyContractsActiveViewModel)obj)).IsJoystickLastUsed;
		}

		public object GetValue(object obj, object[] index)
		{
			return null;
		}

		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.ViewModels.MyViewModelBase)((global::Sandbox.Game.Screens.ViewModels.MyContractsActiveViewModel)obj)).IsJoystickLastUsed = (bool)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{

		}
	}
}
