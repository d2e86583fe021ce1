/*
 * Exposes MyModIoConsentViewModel.WarningVisible to binding as a read-only, Visibility-typed
 * IPropertyInfo. Its namespace keeps it apart from the identically named class in
 * ModIoConsentView_Bindings.
 */
namespace EmptyKeys.UserInterface.Generated.ModIoConsentView_Gamepad_Bindings
{
	using System;
	using EmptyKeys.UserInterface;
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
		/// The body is empty, so writes from the view never reach the view model.
		/// </summary>
		public void SetValue(object obj, object value)
		{
		}
		
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}
