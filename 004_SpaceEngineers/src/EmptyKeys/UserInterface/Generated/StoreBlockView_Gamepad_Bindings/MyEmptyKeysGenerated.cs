namespace EmptyKeys.UserInterface.Generated.StoreBlockView_Gamepad_Bindings
{
    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsSearchButtonEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Boolean);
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsSearchButtonEnabled;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsSearchButtonEnabled = (System.Boolean)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_ShowNextUpdateTimer_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Boolean);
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).ShowNextUpdateTimer;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).ShowNextUpdateTimer = (System.Boolean)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SearchResults_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyMarketWatchItemModel>);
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchResults;
        }

        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchResults[(int)index[0]];
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchResults = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyMarketWatchItemModel>)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchResults[(int)index[0]] = (Sandbox.Game.Screens.Models.MyMarketWatchItemModel)value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SelectedMarketItem_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get
            {
                return typeof(Sandbox.Game.Screens.Models.MyMarketWatchItemModel);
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SelectedMarketItem;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SelectedMarketItem = (Sandbox.Game.Screens.Models.MyMarketWatchItemModel)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsSearchMessageVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Boolean);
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsSearchMessageVisible;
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

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SearchMessageLines_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Collections.Generic.List<System.String>);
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchMessageLines;
        }

        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchMessageLines[(int)index[0]];
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchMessageLines = (System.Collections.Generic.List<System.String>)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchMessageLines[(int)index[0]] = (System.String)value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsSearching_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Boolean);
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsSearching;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsSearching = (System.Boolean)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsKeyboardLastUsed_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Boolean);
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsKeyboardLastUsed;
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

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsItemSelected_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Boolean);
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsItemSelected;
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

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsJoystickLastUsed_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Boolean);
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsJoystickLastUsed;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsJoystickLastUsed = (System.Boolean)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsSearchHelpVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Boolean);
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsSearchHelpVisible;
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

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_IsAdministrationVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Boolean);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)obj).IsAdministrationVisible;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)obj).IsAdministrationVisible = (System.Boolean)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).StoreItems;
        }

        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).StoreItems[(int)index[0]];
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).StoreItems = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyStoreItemModel>)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).StoreItems[(int)index[0]] = (Sandbox.Game.Screens.Models.MyStoreItemModel)value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).SelectedStoreItem;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).SelectedStoreItem = (Sandbox.Game.Screens.Models.MyStoreItemModel)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).OrderItems;
        }

        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).OrderItems[(int)index[0]];
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).OrderItems = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyOrderItemModel>)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).OrderItems[(int)index[0]] = (Sandbox.Game.Screens.Models.MyOrderItemModel)value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).SelectedOfferItem;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).SelectedOfferItem = (Sandbox.Game.Screens.Models.MyOrderItemModel)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_OfferAmount_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get
            {
                return typeof(System.Single);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).OfferAmount;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).OfferAmount = (System.Single)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

}
