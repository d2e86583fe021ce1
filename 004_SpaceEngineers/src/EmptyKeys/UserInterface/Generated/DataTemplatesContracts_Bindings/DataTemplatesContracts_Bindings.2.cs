namespace EmptyKeys.UserInterface.Generated.DataTemplatesContracts_Bindings
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelSalvage_Conditions_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {

        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyContractConditionModel>);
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
            return ((Sandbox.Game.Screens.Models.MyContractModel)((Sandbox.Game.Screens.Models.MyContractModelSalvage)obj)).Conditions;
        }

        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.Models.MyContractModel)((Sandbox.Game.Screens.Models.MyContractModelSalvage)obj)).Conditions[((int)(index[0]))];
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.Models.MyContractModel)((Sandbox.Game.Screens.Models.MyContractModelSalvage)obj)).Conditions = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyContractConditionModel>)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.Models.MyContractModel)((Sandbox.Game.Screens.Models.MyContractModelSalvage)obj)).Conditions[((int)(index[0]))] = (Sandbox.Game.Screens.Models.MyContractConditionModel)value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractTypeFilterItemModel_Icon_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {

        public System.Type PropertyType
        {
            get
            {
                return typeof(EmptyKeys.UserInterface.Media.Imaging.BitmapImage);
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
            return ((Sandbox.Game.Screens.Models.MyContractTypeFilterItemModel)obj).Icon;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.Models.MyContractTypeFilterItemModel)obj).Icon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyDeliverItemModel_Icon_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {

        public System.Type PropertyType
        {
            get
            {
                return typeof(EmptyKeys.UserInterface.Media.Imaging.BitmapImage);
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
            return ((Sandbox.Game.Screens.Models.MyDeliverItemModel)obj).Icon;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.Models.MyDeliverItemModel)obj).Icon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
}
