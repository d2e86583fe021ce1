namespace EmptyKeys.UserInterface.Generated.DataTemplatesContracts_Bindings {
    
    
    /// <summary>
    /// PropertyInfo of  class for fast binding purposes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractConditionDeliverItemModel_Icon_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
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
            return ((Sandbox.Game.Screens.Models.MyContractConditionModel)(((Sandbox.Game.Screens.Models.MyContractConditionDeliverItemModel)(obj)))).Icon;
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
            ((Sandbox.Game.Screens.Models.MyContractConditionModel)(((Sandbox.Game.Screens.Models.MyContractConditionDeliverItemModel)(obj)))).Icon = ((EmptyKeys.UserInterface.Media.Imaging.BitmapImage)(value));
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
    public class MyContractConditionDeliverItemModel_ItemAmount_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public System.Type PropertyType {
            get {
                return typeof(int);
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
            return ((Sandbox.Game.Screens.Models.MyContractConditionDeliverItemModel)(obj)).ItemAmount;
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
            ((Sandbox.Game.Screens.Models.MyContractConditionDeliverItemModel)(obj)).ItemAmount = ((int)(value));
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
    public partial class MyContractModelCustom_Header_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        public object GetValue(object obj)
        {
            return ((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).Header;
        }

        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).Header = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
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
    public partial class MyContractModelCustom_Icon_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        public object GetValue(object obj)
        {
            return ((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).Icon;
        }

        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).Icon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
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
    public partial class MyContractModelCustom_RewardReputation_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo {
        public object GetValue(object obj)
        {
            return ((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).RewardReputation;
        }

        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).RewardReputation = (int)value;
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public System.Type PropertyType {
            get {
                return typeof(int);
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
}
