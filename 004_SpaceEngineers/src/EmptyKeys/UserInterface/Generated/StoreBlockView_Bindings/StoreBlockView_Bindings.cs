#pragma warning disable 108
#pragma warning disable 114
#pragma warning disable 472
#pragma warning disable 1591

namespace EmptyKeys.UserInterface.Generated.StoreBlockView_Bindings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_StoreItems_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyStoreItemModel>);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).StoreItems;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).StoreItems[((int)(index[0]))];
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).StoreItems = ((System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyStoreItemModel>)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).StoreItems[((int)(index[0]))] = ((Sandbox.Game.Screens.Models.MyStoreItemModel)(value));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_SelectedStoreItem_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(Sandbox.Game.Screens.Models.MyStoreItemModel);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).SelectedStoreItem;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).SelectedStoreItem = ((Sandbox.Game.Screens.Models.MyStoreItemModel)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_OfferItems_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyOrderItemModel>);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OfferItems;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OfferItems[((int)(index[0]))];
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OfferItems = ((System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyOrderItemModel>)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OfferItems[((int)(index[0]))] = ((Sandbox.Game.Screens.Models.MyOrderItemModel)(value));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_SelectedOfferItem_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(Sandbox.Game.Screens.Models.MyOrderItemModel);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).SelectedOfferItem;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).SelectedOfferItem = ((Sandbox.Game.Screens.Models.MyOrderItemModel)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_IsGasItemSelected_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(EmptyKeys.UserInterface.Visibility);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).IsGasItemSelected;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        public void SetValue(object obj, object value)
        {
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_GasTanks_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Collections.ObjectModel.ObservableCollection<EmptyKeys.UserInterface.Controls.ListBoxItem>);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).GasTanks;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).GasTanks[((int)(index[0]))];
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).GasTanks = ((System.Collections.ObjectModel.ObservableCollection<EmptyKeys.UserInterface.Controls.ListBoxItem>)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).GasTanks[((int)(index[0]))] = ((EmptyKeys.UserInterface.Controls.ListBoxItem)(value));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_SelectedGasTank_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(EmptyKeys.UserInterface.Controls.ListBoxItem);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).SelectedGasTank;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).SelectedGasTank = ((EmptyKeys.UserInterface.Controls.ListBoxItem)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_OfferAmount_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(float);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OfferAmount;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OfferAmount = ((float)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_OfferPricePerUnit_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(float);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OfferPricePerUnit;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OfferPricePerUnit = ((float)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_IsCreateOfferEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(bool);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).IsCreateOfferEnabled;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).IsCreateOfferEnabled = ((bool)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_IsTabNewOrderVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(bool);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).IsTabNewOrderVisible;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).IsTabNewOrderVisible = ((bool)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_OrderItems_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyOrderItemModel>);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OrderItems;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OrderItems[((int)(index[0]))];
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OrderItems = ((System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyOrderItemModel>)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OrderItems[((int)(index[0]))] = ((Sandbox.Game.Screens.Models.MyOrderItemModel)(value));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_SelectedOrderItem_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(Sandbox.Game.Screens.Models.MyOrderItemModel);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).SelectedOrderItem;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).SelectedOrderItem = ((Sandbox.Game.Screens.Models.MyOrderItemModel)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_OrderAmount_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(float);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OrderAmount;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OrderAmount = ((float)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_OrderPricePerUnitMaximum_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(float);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OrderPricePerUnitMaximum;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OrderPricePerUnitMaximum = ((float)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_OrderPricePerUnit_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(float);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OrderPricePerUnit;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).OrderPricePerUnit = ((float)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_IsCreateOrderEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        
        public System.Type PropertyType
        {
            get
            {
                return typeof(bool);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).IsCreateOrderEnabled;
        }
    
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)(obj)).IsCreateOrderEnabled = ((bool)(value));
        }
    
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
}
#pragma warning restore 1591
