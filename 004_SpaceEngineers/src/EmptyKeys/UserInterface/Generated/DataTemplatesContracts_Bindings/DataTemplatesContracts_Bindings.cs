namespace EmptyKeys.UserInterface.Generated.DataTemplatesContracts_Bindings {
    using EmptyKeys.UserInterface;
    using EmptyKeys.UserInterface.Charts;
    using EmptyKeys.UserInterface.Controls;
    using EmptyKeys.UserInterface.Controls.Primitives;
    using EmptyKeys.UserInterface.Data;
    using EmptyKeys.UserInterface.Input;
    using EmptyKeys.UserInterface.Effects;
    using EmptyKeys.UserInterface.Interactivity;
    using EmptyKeys.UserInterface.Media;
    using EmptyKeys.UserInterface.Media.Animation;
    using EmptyKeys.UserInterface.Media.Imaging;
    using EmptyKeys.UserInterface.Renderers;
    using EmptyKeys.UserInterface.Shapes;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelFind_ShowCollateral_PropertyInfo : IPropertyInfo {
        
        public System.Type PropertyType {
            get {
                return typeof(bool);
            }
        }
        
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        public object GetValue(object obj) {
            return ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelFind)(obj)).ShowCollateral;
        }
        
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        public void SetValue(object obj, object value) {
        }
        
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelFind_Conditions_PropertyInfo : IPropertyInfo {
        
        public System.Type PropertyType {
            get {
                return typeof(System.Collections.ObjectModel.ObservableCollection<global::Sandbox.Game.Screens.Models.MyContractConditionModel>);
            }
        }
        
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        public object GetValue(object obj) {
            return ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelFind)(obj)).Conditions;
        }
        
        public object GetValue(object obj, object[] index) {
            return ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelFind)(obj)).Conditions[((int)(index[0]))];
        }
        
        public void SetValue(object obj, object value) {
            ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelFind)(obj)).Conditions = ((System.Collections.ObjectModel.ObservableCollection<global::Sandbox.Game.Screens.Models.MyContractConditionModel>)(value));
        }
        
        public void SetValue(object obj, object value, object[] index) {
            ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelFind)(obj)).Conditions[((int)(index[0]))] = ((global::Sandbox.Game.Screens.Models.MyContractConditionModel)(value));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelGridHauling_Header_PropertyInfo : IPropertyInfo {
        
        public System.Type PropertyType {
            get {
                return typeof(global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage);
            }
        }
        
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        public object GetValue(object obj) {
            return ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelGridHauling)(obj)).Header;
        }
        
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        public void SetValue(object obj, object value) {
            ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelGridHauling)(obj)).Header = ((global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage)(value));
        }
        
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelGridHauling_Icon_PropertyInfo : IPropertyInfo {
        
        public System.Type PropertyType {
            get {
                return typeof(global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage);
            }
        }
        
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        public object GetValue(object obj) {
            return ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelGridHauling)(obj)).Icon;
        }
        
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        public void SetValue(object obj, object value) {
            ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelGridHauling)(obj)).Icon = ((global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage)(value));
        }
        
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelGridHauling_RewardReputation_PropertyInfo : IPropertyInfo {
        
        public System.Type PropertyType {
            get {
                return typeof(int);
            }
        }
        
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        public object GetValue(object obj) {
            return ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelGridHauling)(obj)).RewardReputation;
        }
        
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        public void SetValue(object obj, object value) {
            ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelGridHauling)(obj)).RewardReputation = ((int)(value));
        }
        
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelGridHauling_ShowRiskDetails_PropertyInfo : IPropertyInfo {
        
        public System.Type PropertyType {
            get {
                return typeof(bool);
            }
        }
        
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        public object GetValue(object obj) {
            return ((global::Sandbox.Game.Screens.Models.MyContractModelGridHauling)(obj)).ShowRiskDetails;
        }
        
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        public void SetValue(object obj, object value) {
        }
        
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelGridHauling_Conditions_PropertyInfo : IPropertyInfo {
        
        public System.Type PropertyType {
            get {
                return typeof(System.Collections.ObjectModel.ObservableCollection<global::Sandbox.Game.Screens.Models.MyContractConditionModel>);
            }
        }
        
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        public object GetValue(object obj) {
            return ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelGridHauling)(obj)).Conditions;
        }
        
        public object GetValue(object obj, object[] index) {
            return ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelGridHauling)(obj)).Conditions[((int)(index[0]))];
        }
        
        public void SetValue(object obj, object value) {
            ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelGridHauling)(obj)).Conditions = ((System.Collections.ObjectModel.ObservableCollection<global::Sandbox.Game.Screens.Models.MyContractConditionModel>)(value));
        }
        
        public void SetValue(object obj, object value, object[] index) {
            ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelGridHauling)(obj)).Conditions[((int)(index[0]))] = ((global::Sandbox.Game.Screens.Models.MyContractConditionModel)(value));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelHunt_Header_PropertyInfo : IPropertyInfo {
        
        public System.Type PropertyType {
            get {
                return typeof(global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage);
            }
        }
        
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        public object GetValue(object obj) {
            return ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelHunt)(obj)).Header;
        }
        
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        public void SetValue(object obj, object value) {
            ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelHunt)(obj)).Header = ((global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage)(value));
        }
        
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelHunt_Icon_PropertyInfo : IPropertyInfo {
        
        public System.Type PropertyType {
            get {
                return typeof(global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage);
            }
        }
        
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        public object GetValue(object obj) {
            return ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelHunt)(obj)).Icon;
        }
        
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        public void SetValue(object obj, object value) {
            ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelHunt)(obj)).Icon = ((global::EmptyKeys.UserInterface.Media.Imaging.BitmapImage)(value));
        }
        
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelHunt_ShowCollateral_PropertyInfo : IPropertyInfo {
        
        public System.Type PropertyType {
            get {
                return typeof(bool);
            }
        }
        
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        public object GetValue(object obj) {
            return ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelHunt)(obj)).ShowCollateral;
        }
        
        public object GetValue(object obj, object[] index) {
            return null;
        }
        
        public void SetValue(object obj, object value) {
        }
        
        public void SetValue(object obj, object value, object[] index) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelHunt_Conditions_PropertyInfo : IPropertyInfo {
        
        public System.Type PropertyType {
            get {
                return typeof(System.Collections.ObjectModel.ObservableCollection<global::Sandbox.Game.Screens.Models.MyContractConditionModel>);
            }
        }
        
        public bool IsResolved {
            get {
                return true;
            }
        }
        
        public object GetValue(object obj) {
            return ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelHunt)(obj)).Conditions;
        }
        
        public object GetValue(object obj, object[] index) {
            return ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelHunt)(obj)).Conditions[((int)(index[0]))];
        }
        
        public void SetValue(object obj, object value) {
            ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelHunt)(obj)).Conditions = ((System.Collections.ObjectModel.ObservableCollection<global::Sandbox.Game.Screens.Models.MyContractConditionModel>)(value));
        }
        
        public void SetValue(object obj, object value, object[] index) {
            ((global::Sandbox.Game.Screens.Models.MyContractModel)(global::Sandbox.Game.Screens.Models.MyContractModelHunt)(obj)).Conditions[((int)(index[0]))] = ((global::Sandbox.Game.Screens.Models.MyContractConditionModel)(value));
        }
    }
}
