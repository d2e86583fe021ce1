using EmptyKeys.UserInterface.Data;
using Sandbox.Game.Screens.ViewModels.ServicesTerminal;
using System;
using System.CodeDom.Compiler;

namespace EmptyKeys.UserInterface.Generated.ServicesTerminalView_Bindings
{
	[GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
	public class MyGridStorageViewModel_DeploymentStatePanel_PropertyInfo : IPropertyInfo
	{
		public Type PropertyType
		{
			get
			{
				return typeof(MyDeploymentStatePanelModel);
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
			return ((MyGridStorageViewModel)obj).DeploymentStatePanel;
		}

		public object GetValue(object obj, object[] index)
		{
			return null;
		}

		public void SetValue(object obj, object value)
		{
			((MyGridStorageViewModel)obj).DeploymentStatePanel = (MyDeploymentStatePanelModel)value;
		}

		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}
