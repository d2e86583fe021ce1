namespace EmptyKeys.UserInterface.Generated.AtmBlockView_Bindings
{
	/// <summary>
	/// Generated class for accessing MyInventoryTargetViewModel properties.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyInventoryTargetViewModel_CurrencyIcon_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the Value.
		/// </summary>
		/// <value>The type of the Value.</value>
		public System.Type PropertyType
		{
			get
			{
				return typeof(EmptyKeys.UserInterface.Media.Imaging.BitmapImage);
			}
		}

		/// <summary>
		/// Gets if this property info is resolved.
		/// </summary>
		/// <value><c>true</c> if this property info is resolved; otherwise, <c>false</c>.</value>
		public bool IsResolved
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the value on specified object.
		/// </summary>
		/// <param name="obj">the object instance</param>
		/// <returns>Value of this property</returns>
		public object GetValue(object obj)
		{
			return ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)obj).CurrencyIcon;
		}

		/// <summary>
		/// Gets the value at specified index.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="index">The index.</param>
		/// <returns>Returns null, the property doesn't support indexing.</returns>
		public object GetValue(object obj, object[] index)
		{
			return null;
		}

		/// <summary>
		/// Set property value to specified object
		/// </summary>
		/// <param name="obj">the object instance</param>
		/// <param name="value">The value object</param>
		public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)obj).CurrencyIcon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}

		/// <summary>
		/// Sets the value at in the specified list.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="value">The value.</param>
		/// <param name="index">The index.</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}
