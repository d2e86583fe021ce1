namespace EmptyKeys.UserInterface.Generated.DataTemplatesStoreBlock_Bindings
{
	/// <summary>
	/// Provides runtime info about Binding property
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyOrderItemModel_Icon_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public global::System.Type PropertyType
		{
			// PropertyType must stay in step with the cast in SetValue, because the binding uses
			// it to decide what value to hand over and the setter casts to exactly this type.
			get { return typeof(global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is resolved.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is resolved; otherwise, <c>false</c>.
		/// </value>
		public bool IsResolved
		{
			// Always true, so the binding uses this accessor directly instead of looking the
			// property up by reflection.
			get { return true; }
		}

		/// <summary>
		/// Gets the value from the property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <returns>property value</returns>
		public object GetValue(object obj)
		{
			// The cast needs obj to be a MyOrderItemModel; any other type throws
			// InvalidCastException, and a null obj throws NullReferenceException when Icon is
			// read.
			return ((global::Sandbox.Game.Screens.Models.MyOrderItemModel)obj).Icon;
		}

		/// <summary>
		/// Gets the value from the indexed property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <param name="index">index of the property</param>
		/// <returns>property value</returns>
		public object GetValue(object obj, object[] index)
		{
			// Icon takes no index, so the indexed read always yields null whatever index holds,
			// including null or an empty array.
			return null;
		}

		/// <summary>
		/// Sets the value to the object property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.Models.MyOrderItemModel)obj).Icon = (global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}

		/// <summary>
		/// Sets the value to the indexed property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		/// <param name="index">index of the property</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}

namespace EmptyKeys.UserInterface.Generated.DataTemplatesStoreBlock_Bindings
{
	/// <summary>
	/// Provides runtime info about Binding property
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyStoreItemModel_Icon_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public global::System.Type PropertyType
		{
			// This type must match the cast in SetValue below, or a value the binding accepts
			// would fail when it is stored.
			get { return typeof(global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is resolved.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is resolved; otherwise, <c>false</c>.
		/// </value>
		public bool IsResolved
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the value from the property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <returns>property value</returns>
		public object GetValue(object obj)
		{
			// The cast needs obj to be a MyStoreItemModel; any other type throws
			// InvalidCastException, and a null obj throws NullReferenceException.
			return ((global::Sandbox.Game.Screens.Models.MyStoreItemModel)obj).Icon;
		}

		/// <summary>
		/// Gets the value from the indexed property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <param name="index">index of the property</param>
		/// <returns>property value</returns>
		public object GetValue(object obj, object[] index)
		{
			// The indexed form is never used for Icon, so it always returns null and the index is
			// ignored.
			return null;
		}

		/// <summary>
		/// Sets the value to the object property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.Models.MyStoreItemModel)obj).Icon = (global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}

		/// <summary>
		/// Sets the value to the indexed property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		/// <param name="index">index of the property</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}

namespace EmptyKeys.UserInterface.Generated.DataTemplatesStoreBlock_Bindings
{
	/// <summary>
	/// Provides runtime info about Binding property
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyStoreItemModel_IsOffer_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public global::System.Type PropertyType
		{
			// The binding treats this as a plain flag; the setter below leaves the model
			// untouched, so IsOffer is read-only through this accessor.
			get { return typeof(bool); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is resolved.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is resolved; otherwise, <c>false</c>.
		/// </value>
		public bool IsResolved
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the value from the property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <returns>property value</returns>
		public object GetValue(object obj)
		{
			// The bool is boxed on every read, so two reads give equal values but not the same
			// object reference.
			return ((global::Sandbox.Game.Screens.Models.MyStoreItemModel)obj).IsOffer;
		}

		/// <summary>
		/// Gets the value from the indexed property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <param name="index">index of the property</param>
		/// <returns>property value</returns>
		public object GetValue(object obj, object[] index)
		{
			// IsOffer takes no index, so this always returns null.
			return null;
		}

		/// <summary>
		/// Sets the value to the object property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		public void SetValue(object obj, object value)
		{
		}

		/// <summary>
		/// Sets the value to the indexed property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		/// <param name="index">index of the property</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}

namespace EmptyKeys.UserInterface.Generated.DataTemplatesEditFaction_Bindings
{
	/// <summary>
	/// Provides runtime info about Binding property
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyFactionIconModel_Icon_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public global::System.Type PropertyType
		{
			// Kept equal to the type cast in SetValue so that values pushed back from the faction
			// editor convert without failing.
			get { return typeof(global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is resolved.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is resolved; otherwise, <c>false</c>.
		/// </value>
		public bool IsResolved
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the value from the property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <returns>property value</returns>
		public object GetValue(object obj)
		{
			// The cast needs obj to be a MyFactionIconModel; any other type throws
			// InvalidCastException, and a null obj throws NullReferenceException.
			return ((global::Sandbox.Game.Screens.Models.MyFactionIconModel)obj).Icon;
		}

		/// <summary>
		/// Gets the value from the indexed property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <param name="index">index of the property</param>
		/// <returns>property value</returns>
		public object GetValue(object obj, object[] index)
		{
			// Always null, because Icon is not an indexed property.
			return null;
		}

		/// <summary>
		/// Sets the value to the object property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.Models.MyFactionIconModel)obj).Icon = (global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}

		/// <summary>
		/// Sets the value to the indexed property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		/// <param name="index">index of the property</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}

namespace EmptyKeys.UserInterface.Generated.DataTemplatesEditFaction_Bindings
{
	/// <summary>
	/// Provides runtime info about Binding property
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyFactionIconModel_IconColor_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public global::System.Type PropertyType
		{
			// The type must match the ColorW cast in SetValue; a value of any other type makes the
			// setter throw InvalidCastException.
			get { return typeof(global::EmptyKeys.UserInterface.Media.ColorW); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is resolved.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is resolved; otherwise, <c>false</c>.
		/// </value>
		public bool IsResolved
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the value from the property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <returns>property value</returns>
		public object GetValue(object obj)
		{
			// The colour is boxed on the way out, so the caller gets a copy; changing that copy
			// does not change the model until SetValue is called.
			return ((global::Sandbox.Game.Screens.Models.MyFactionIconModel)obj).IconColor;
		}

		/// <summary>
		/// Gets the value from the indexed property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <param name="index">index of the property</param>
		/// <returns>property value</returns>
		public object GetValue(object obj, object[] index)
		{
			// Always null, because IconColor takes no index.
			return null;
		}

		/// <summary>
		/// Sets the value to the object property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.Models.MyFactionIconModel)obj).IconColor = (global::EmptyKeys.UserInterface.Media.ColorW)value;
		}

		/// <summary>
		/// Sets the value to the indexed property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		/// <param name="index">index of the property</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}

namespace EmptyKeys.UserInterface.Generated.DataTemplatesContractsDataGrid_Bindings
{
	/// <summary>
	/// Provides runtime info about Binding property
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelCustom_Icon_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		public object GetValue(object obj)
		{
			return ((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).Icon;
		}

		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).Icon = (global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}

		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public global::System.Type PropertyType
		{
			// Only the type, the resolved flag and the indexed members are defined here; the
			// indexed read always returns null and the indexed write does nothing.
			get { return typeof(global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is resolved.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is resolved; otherwise, <c>false</c>.
		/// </value>
		public bool IsResolved
		{
			// Reported as resolved, so the binding uses this accessor instead of reflection.
			get { return true; }
		}

		/// <summary>
		/// Gets the value from the indexed property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <param name="index">index of the property</param>
		/// <returns>property value</returns>
		public object GetValue(object obj, object[] index)
		{
			// Always null whatever obj and index are.
			return null;
		}

		/// <summary>
		/// Sets the value to the indexed property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		/// <param name="index">index of the property</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}

namespace EmptyKeys.UserInterface.Generated.DataTemplatesContractsDataGrid_Bindings
{
	/// <summary>
	/// Provides runtime info about Binding property
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelCustom_FactionIconBackgroundColor_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		public object GetValue(object obj)
		{
			return ((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).FactionIconBackgroundColor;
		}

		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).FactionIconBackgroundColor = (global::EmptyKeys.UserInterface.Media.ColorW)value;
		}

		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public global::System.Type PropertyType
		{
			// Describes a ColorW value; the indexed read below always returns null and the indexed
			// write ignores its value.
			get { return typeof(global::EmptyKeys.UserInterface.Media.ColorW); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is resolved.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is resolved; otherwise, <c>false</c>.
		/// </value>
		public bool IsResolved
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the value from the indexed property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <param name="index">index of the property</param>
		/// <returns>property value</returns>
		public object GetValue(object obj, object[] index)
		{
			// Always null; the model is never read through this accessor.
			return null;
		}

		/// <summary>
		/// Sets the value to the indexed property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		/// <param name="index">index of the property</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}

namespace EmptyKeys.UserInterface.Generated.DataTemplatesContractsDataGrid_Bindings
{
	/// <summary>
	/// Provides runtime info about Binding property
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelCustom_FactionIcon_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		public object GetValue(object obj)
		{
			return ((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).FactionIcon;
		}

		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).FactionIcon = (global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}

		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public global::System.Type PropertyType
		{
			// Describes a BitmapImage value; the indexed read always returns null.
			get { return typeof(global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is resolved.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is resolved; otherwise, <c>false</c>.
		/// </value>
		public bool IsResolved
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the value from the indexed property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <param name="index">index of the property</param>
		/// <returns>property value</returns>
		public object GetValue(object obj, object[] index)
		{
			// Always null; obj is not inspected.
			return null;
		}

		/// <summary>
		/// Sets the value to the indexed property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		/// <param name="index">index of the property</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}

namespace EmptyKeys.UserInterface.Generated.DataTemplatesContractsDataGrid_Bindings
{
	/// <summary>
	/// Provides runtime info about Binding property
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelCustom_FactionIconColor_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		public object GetValue(object obj)
		{
			return ((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).FactionIconColor;
		}

		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).FactionIconColor = (global::EmptyKeys.UserInterface.Media.ColorW)value;
		}

		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public global::System.Type PropertyType
		{
			// Describes a ColorW value; the indexed members leave the model untouched.
			get { return typeof(global::EmptyKeys.UserInterface.Media.ColorW); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is resolved.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is resolved; otherwise, <c>false</c>.
		/// </value>
		public bool IsResolved
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the value from the indexed property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <param name="index">index of the property</param>
		/// <returns>property value</returns>
		public object GetValue(object obj, object[] index)
		{
			// Always null, whatever index holds.
			return null;
		}

		/// <summary>
		/// Sets the value to the indexed property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		/// <param name="index">index of the property</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}

namespace EmptyKeys.UserInterface.Generated.DataTemplatesContractsDataGrid_Bindings
{
	/// <summary>
	/// Provides runtime info about Binding property
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelDeliver_Icon_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public global::System.Type PropertyType
		{
			// Must match the BitmapImage cast in SetValue so that values written back from the
			// contract list convert without failing.
			get { return typeof(global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is resolved.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is resolved; otherwise, <c>false</c>.
		/// </value>
		public bool IsResolved
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the value from the property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <returns>property value</returns>
		public object GetValue(object obj)
		{
			// The cast needs obj to be a MyContractModelDeliver; any other type throws
			// InvalidCastException, and a null obj throws NullReferenceException.
			return ((global::Sandbox.Game.Screens.Models.MyContractModelDeliver)obj).Icon;
		}

		/// <summary>
		/// Gets the value from the indexed property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <param name="index">index of the property</param>
		/// <returns>property value</returns>
		public object GetValue(object obj, object[] index)
		{
			// Always null, because Icon takes no index.
			return null;
		}

		/// <summary>
		/// Sets the value to the object property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.Models.MyContractModelDeliver)obj).Icon = (global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}

		/// <summary>
		/// Sets the value to the indexed property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		/// <param name="index">index of the property</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}

namespace EmptyKeys.UserInterface.Generated.DataTemplatesContractsDataGrid_Bindings
{
	/// <summary>
	/// Provides runtime info about Binding property
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelDeliver_IsFactionIconVisible_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public global::System.Type PropertyType
		{
			// The contract list reads this to show or hide the faction icon; nothing written
			// through this accessor reaches the model.
			get { return typeof(bool); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is resolved.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is resolved; otherwise, <c>false</c>.
		/// </value>
		public bool IsResolved
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the value from the property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <returns>property value</returns>
		public object GetValue(object obj)
		{
			// The flag is boxed on every read; the setter below leaves the model untouched, so
			// visibility can only be read through this accessor.
			return ((global::Sandbox.Game.Screens.Models.MyContractModelDeliver)obj).IsFactionIconVisible;
		}

		/// <summary>
		/// Gets the value from the indexed property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <param name="index">index of the property</param>
		/// <returns>property value</returns>
		public object GetValue(object obj, object[] index)
		{
			// Always null, because IsFactionIconVisible takes no index.
			return null;
		}

		/// <summary>
		/// Sets the value to the object property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		public void SetValue(object obj, object value)
		{
		}

		/// <summary>
		/// Sets the value to the indexed property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		/// <param name="index">index of the property</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}

namespace EmptyKeys.UserInterface.Generated.DataTemplatesContractsDataGrid_Bindings
{
	/// <summary>
	/// Provides runtime info about Binding property
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelDeliver_FactionIconBackgroundColor_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public global::System.Type PropertyType
		{
			// Kept equal to the ColorW cast in SetValue; any other value type makes the setter
			// throw InvalidCastException.
			get { return typeof(global::EmptyKeys.UserInterface.Media.ColorW); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is resolved.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is resolved; otherwise, <c>false</c>.
		/// </value>
		public bool IsResolved
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the value from the property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <returns>property value</returns>
		public object GetValue(object obj)
		{
			// The cast needs obj to be a MyContractModelDeliver; the boxed colour returned is a
			// copy of the model's value.
			return ((global::Sandbox.Game.Screens.Models.MyContractModelDeliver)obj).FactionIconBackgroundColor;
		}

		/// <summary>
		/// Gets the value from the indexed property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <param name="index">index of the property</param>
		/// <returns>property value</returns>
		public object GetValue(object obj, object[] index)
		{
			// Always null, because the background colour takes no index.
			return null;
		}

		/// <summary>
		/// Sets the value to the object property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.Models.MyContractModelDeliver)obj).FactionIconBackgroundColor = (global::EmptyKeys.UserInterface.Media.ColorW)value;
		}

		/// <summary>
		/// Sets the value to the indexed property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		/// <param name="index">index of the property</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}

namespace EmptyKeys.UserInterface.Generated.DataTemplatesContractsDataGrid_Bindings
{
	/// <summary>
	/// Provides runtime info about Binding property
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelDeliver_FactionIcon_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public global::System.Type PropertyType
		{
			// Kept equal to the BitmapImage cast in SetValue so that written values convert
			// without failing.
			get { return typeof(global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is resolved.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is resolved; otherwise, <c>false</c>.
		/// </value>
		public bool IsResolved
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the value from the property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <returns>property value</returns>
		public object GetValue(object obj)
		{
			// The cast needs obj to be a MyContractModelDeliver; any other type throws
			// InvalidCastException.
			return ((global::Sandbox.Game.Screens.Models.MyContractModelDeliver)obj).FactionIcon;
		}

		/// <summary>
		/// Gets the value from the indexed property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <param name="index">index of the property</param>
		/// <returns>property value</returns>
		public object GetValue(object obj, object[] index)
		{
			// Always null, because FactionIcon takes no index.
			return null;
		}

		/// <summary>
		/// Sets the value to the object property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.Models.MyContractModelDeliver)obj).FactionIcon = (global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
		}

		/// <summary>
		/// Sets the value to the indexed property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		/// <param name="index">index of the property</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}

namespace EmptyKeys.UserInterface.Generated.DataTemplatesContractsDataGrid_Bindings
{
	/// <summary>
	/// Provides runtime info about Binding property
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
	public class MyContractModelDeliver_FactionIconColor_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
	{
		/// <summary>
		/// Gets the type of the property
		/// </summary>
		public global::System.Type PropertyType
		{
			// Kept equal to the ColorW cast in SetValue; a value of another type makes the setter
			// throw InvalidCastException.
			get { return typeof(global::EmptyKeys.UserInterface.Media.ColorW); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is resolved.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is resolved; otherwise, <c>false</c>.
		/// </value>
		public bool IsResolved
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the value from the property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <returns>property value</returns>
		public object GetValue(object obj)
		{
			// The cast needs obj to be a MyContractModelDeliver; the colour comes back boxed, so
			// changing it does not change the model.
			return ((global::Sandbox.Game.Screens.Models.MyContractModelDeliver)obj).FactionIconColor;
		}

		/// <summary>
		/// Gets the value from the indexed property
		/// </summary>
		/// <param name="obj">object to get value from</param>
		/// <param name="index">index of the property</param>
		/// <returns>property value</returns>
		public object GetValue(object obj, object[] index)
		{
			// Always null, because FactionIconColor takes no index.
			return null;
		}

		/// <summary>
		/// Sets the value to the object property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		public void SetValue(object obj, object value)
		{
			((global::Sandbox.Game.Screens.Models.MyContractModelDeliver)obj).FactionIconColor = (global::EmptyKeys.UserInterface.Media.ColorW)value;
		}

		/// <summary>
		/// Sets the value to the indexed property
		/// </summary>
		/// <param name="obj">object to set value to</param>
		/// <param name="value">value to set</param>
		/// <param name="index">index of the property</param>
		public void SetValue(object obj, object value, object[] index)
		{
		}
	}
}
