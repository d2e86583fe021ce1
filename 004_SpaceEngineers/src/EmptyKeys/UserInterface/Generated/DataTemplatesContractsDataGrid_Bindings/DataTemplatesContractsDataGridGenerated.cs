namespace EmptyKeys.UserInterface.Generated.DataTemplatesContractsDataGrid_Bindings {
    
    
    /// <summary>
    /// PropertyInfo of  class for fast binding purposes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelPvEBounty_FactionIconColor_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public System.Type PropertyType {
            get {
                return typeof(EmptyKeys.UserInterface.Media.ColorW);
            }
        }
        
        /// <summary>
        /// Gets the IsResolved value.
        /// </summary>
        /// <value>The is resolved.</value>
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.Models.MyContractModel)(((Sandbox.Game.Screens.Models.MyContractModelPvEBounty)(obj)))).FactionIconColor;
        }
        
        /// <summary>
        /// Gets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        /// <summary>
        /// Sets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.Models.MyContractModel)(((Sandbox.Game.Screens.Models.MyContractModelPvEBounty)(obj)))).FactionIconColor = ((EmptyKeys.UserInterface.Media.ColorW)(value));
        }
        
        /// <summary>
        /// Sets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    /// <summary>
    /// PropertyInfo of  class for fast binding purposes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelPvEBounty_IsDisabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public System.Type PropertyType {
            get {
                return typeof(bool);
            }
        }
        
        /// <summary>
        /// Gets the IsResolved value.
        /// </summary>
        /// <value>The is resolved.</value>
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.Models.MyContractModel)(((Sandbox.Game.Screens.Models.MyContractModelPvEBounty)(obj)))).IsDisabled;
        }
        
        /// <summary>
        /// Gets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        /// <summary>
        /// Sets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value) {
        }
        
        /// <summary>
        /// Sets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    /// <summary>
    /// PropertyInfo of  class for fast binding purposes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyContractModelRepair_Icon_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        public object GetValue(object obj)
        {
            return ((global::Sandbox.Game.Screens.Models.MyContractModelRepair)obj).Icon;
        }

        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.Models.MyContractModelRepair)obj).Icon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public System.Type PropertyType {
            get {
                return typeof(EmptyKeys.UserInterface.Media.Imaging.BitmapImage);
            }
        }
        
        /// <summary>
        /// Gets the IsResolved value.
        /// </summary>
        /// <value>The is resolved.</value>
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        /// <summary>
        /// Sets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    /// <summary>
    /// PropertyInfo of  class for fast binding purposes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyContractModelRepair_FactionIconBackgroundColor_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        public object GetValue(object obj)
        {
            return ((global::Sandbox.Game.Screens.Models.MyContractModelRepair)obj).FactionIconBackgroundColor;
        }

        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.Models.MyContractModelRepair)obj).FactionIconBackgroundColor = (EmptyKeys.UserInterface.Media.ColorW)value;
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public System.Type PropertyType {
            get {
                return typeof(EmptyKeys.UserInterface.Media.ColorW);
            }
        }
        
        /// <summary>
        /// Gets the IsResolved value.
        /// </summary>
        /// <value>The is resolved.</value>
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        /// <summary>
        /// Sets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    /// <summary>
    /// PropertyInfo of  class for fast binding purposes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyContractModelRepair_FactionIcon_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        public object GetValue(object obj)
        {
            return ((global::Sandbox.Game.Screens.Models.MyContractModelRepair)obj).FactionIcon;
        }

        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.Models.MyContractModelRepair)obj).FactionIcon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public System.Type PropertyType {
            get {
                return typeof(EmptyKeys.UserInterface.Media.Imaging.BitmapImage);
            }
        }
        
        /// <summary>
        /// Gets the IsResolved value.
        /// </summary>
        /// <value>The is resolved.</value>
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        /// <summary>
        /// Sets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    /// <summary>
    /// PropertyInfo of  class for fast binding purposes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyContractModelRepair_FactionIconColor_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        public object GetValue(object obj)
        {
            return ((global::Sandbox.Game.Screens.Models.MyContractModelRepair)obj).FactionIconColor;
        }

        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.Models.MyContractModelRepair)obj).FactionIconColor = (EmptyKeys.UserInterface.Media.ColorW)value;
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public System.Type PropertyType {
            get {
                return typeof(EmptyKeys.UserInterface.Media.ColorW);
            }
        }
        
        /// <summary>
        /// Gets the IsResolved value.
        /// </summary>
        /// <value>The is resolved.</value>
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        /// <summary>
        /// Sets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    /// <summary>
    /// PropertyInfo of  class for fast binding purposes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelSalvage_Icon_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public System.Type PropertyType {
            get {
                return typeof(EmptyKeys.UserInterface.Media.Imaging.BitmapImage);
            }
        }
        
        /// <summary>
        /// Gets the IsResolved value.
        /// </summary>
        /// <value>The is resolved.</value>
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.Models.MyContractModel)(((Sandbox.Game.Screens.Models.MyContractModelSalvage)(obj)))).Icon;
        }
        
        /// <summary>
        /// Gets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        /// <summary>
        /// Sets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.Models.MyContractModel)(((Sandbox.Game.Screens.Models.MyContractModelSalvage)(obj)))).Icon = ((EmptyKeys.UserInterface.Media.Imaging.BitmapImage)(value));
        }
        
        /// <summary>
        /// Sets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    /// <summary>
    /// PropertyInfo of  class for fast binding purposes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelSalvage_IsFactionIconVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public System.Type PropertyType {
            get {
                return typeof(bool);
            }
        }
        
        /// <summary>
        /// Gets the IsResolved value.
        /// </summary>
        /// <value>The is resolved.</value>
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.Models.MyContractModel)(((Sandbox.Game.Screens.Models.MyContractModelSalvage)(obj)))).IsFactionIconVisible;
        }
        
        /// <summary>
        /// Gets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        /// <summary>
        /// Sets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value) {
        }
        
        /// <summary>
        /// Sets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    /// <summary>
    /// PropertyInfo of  class for fast binding purposes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelSalvage_FactionIconBackgroundColor_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public System.Type PropertyType {
            get {
                return typeof(EmptyKeys.UserInterface.Media.ColorW);
            }
        }
        
        /// <summary>
        /// Gets the IsResolved value.
        /// </summary>
        /// <value>The is resolved.</value>
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.Models.MyContractModel)(((Sandbox.Game.Screens.Models.MyContractModelSalvage)(obj)))).FactionIconBackgroundColor;
        }
        
        /// <summary>
        /// Gets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        /// <summary>
        /// Sets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.Models.MyContractModel)(((Sandbox.Game.Screens.Models.MyContractModelSalvage)(obj)))).FactionIconBackgroundColor = ((EmptyKeys.UserInterface.Media.ColorW)(value));
        }
        
        /// <summary>
        /// Sets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    /// <summary>
    /// PropertyInfo of  class for fast binding purposes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelSalvage_FactionIcon_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public System.Type PropertyType {
            get {
                return typeof(EmptyKeys.UserInterface.Media.Imaging.BitmapImage);
            }
        }
        
        /// <summary>
        /// Gets the IsResolved value.
        /// </summary>
        /// <value>The is resolved.</value>
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.Models.MyContractModel)(((Sandbox.Game.Screens.Models.MyContractModelSalvage)(obj)))).FactionIcon;
        }
        
        /// <summary>
        /// Gets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        /// <summary>
        /// Sets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.Models.MyContractModel)(((Sandbox.Game.Screens.Models.MyContractModelSalvage)(obj)))).FactionIcon = ((EmptyKeys.UserInterface.Media.Imaging.BitmapImage)(value));
        }
        
        /// <summary>
        /// Sets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    /// <summary>
    /// PropertyInfo of  class for fast binding purposes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelSalvage_FactionIconColor_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public System.Type PropertyType {
            get {
                return typeof(EmptyKeys.UserInterface.Media.ColorW);
            }
        }
        
        /// <summary>
        /// Gets the IsResolved value.
        /// </summary>
        /// <value>The is resolved.</value>
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.Models.MyContractModel)(((Sandbox.Game.Screens.Models.MyContractModelSalvage)(obj)))).FactionIconColor;
        }
        
        /// <summary>
        /// Gets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        /// <summary>
        /// Sets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.Models.MyContractModel)(((Sandbox.Game.Screens.Models.MyContractModelSalvage)(obj)))).FactionIconColor = ((EmptyKeys.UserInterface.Media.ColorW)(value));
        }
        
        /// <summary>
        /// Sets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    /// <summary>
    /// PropertyInfo of  class for fast binding purposes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelSalvage_IsDisabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public System.Type PropertyType {
            get {
                return typeof(bool);
            }
        }
        
        /// <summary>
        /// Gets the IsResolved value.
        /// </summary>
        /// <value>The is resolved.</value>
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.Models.MyContractModel)(((Sandbox.Game.Screens.Models.MyContractModelSalvage)(obj)))).IsDisabled;
        }
        
        /// <summary>
        /// Gets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <returns>Value of property of object instance.</returns>
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        /// <summary>
        /// Sets the value of property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value) {
        }
        
        /// <summary>
        /// Sets the value of indexed property for specific instance.
        /// </summary>
        /// <param name="obj">The object instance.</param>
        /// <param name="index">The property index.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object obj, object value, object[] index) {
        }
    }
}
