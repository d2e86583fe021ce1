namespace EmptyKeys.UserInterface.Generated.DataTemplatesContracts_Bindings
{
	/// <summary>
	/// Generated class for accessing MyContractModelRepair properties.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public partial class MyContractModelRepair_CurrencyIcon_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		public object GetValue(object obj)
		{
			return ((global::Sandbox.Game.Screens.Models.MyContractModelRepair)obj).CurrencyIcon;
		}

		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.Models.MyContractModelRepair)obj).CurrencyIcon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}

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
