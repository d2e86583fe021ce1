namespace EmptyKeys.UserInterface.Generated.StoreBlockView_Bindings
{
    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsSearchLabelVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(bool); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsSearchLabelVisible;
        }
    
        public object GetValue(object obj, object[] index) {
            return null;
        }
    
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsSearchLabelVisible = (bool)value;
        }
    
        public void SetValue(object obj, object value, object[] index) {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_StoreItems_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyOrderItemModel>); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).StoreItems;
        }
    
        public object GetValue(object obj, object[] index) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).StoreItems[(int)index[0]];
        }
    
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).StoreItems = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyOrderItemModel>)value;
        }
    
        public void SetValue(object obj, object value, object[] index) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).StoreItems[(int)index[0]] = (Sandbox.Game.Screens.Models.MyOrderItemModel)value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SelectedStoreItem_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(Sandbox.Game.Screens.Models.MyOrderItemModel); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SelectedStoreItem;
        }
    
        public object GetValue(object obj, object[] index) {
            return null;
        }
    
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SelectedStoreItem = (Sandbox.Game.Screens.Models.MyOrderItemModel)value;
        }
    
        public void SetValue(object obj, object value, object[] index) {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_ListingTypes_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(System.Collections.Generic.List<string>); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).ListingTypes;
        }
    
        public object GetValue(object obj, object[] index) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).ListingTypes[(int)index[0]];
        }
    
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).ListingTypes = (System.Collections.Generic.List<string>)value;
        }
    
        public void SetValue(object obj, object value, object[] index) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).ListingTypes[(int)index[0]] = (string)value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SelectedListingTypesIndex_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(int); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SelectedListingTypesIndex;
        }
    
        public object GetValue(object obj, object[] index) {
            return null;
        }
    
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SelectedListingTypesIndex = (int)value;
        }
    
        public void SetValue(object obj, object value, object[] index) {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsPlayerStoresSearchEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(bool); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsPlayerStoresSearchEnabled;
        }
    
        public object GetValue(object obj, object[] index) {
            return null;
        }
    
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsPlayerStoresSearchEnabled = (bool)value;
        }
    
        public void SetValue(object obj, object value, object[] index) {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsSearchButtonEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(bool); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsSearchButtonEnabled;
        }
    
        public object GetValue(object obj, object[] index) {
            return null;
        }
    
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsSearchButtonEnabled = (bool)value;
        }
    
        public void SetValue(object obj, object value, object[] index) {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_ShowNextUpdateTimer_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(bool); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).ShowNextUpdateTimer;
        }
    
        public object GetValue(object obj, object[] index) {
            return null;
        }
    
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).ShowNextUpdateTimer = (bool)value;
        }
    
        public void SetValue(object obj, object value, object[] index) {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SearchResults_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyMarketWatchItemModel>); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchResults;
        }
    
        public object GetValue(object obj, object[] index) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchResults[(int)index[0]];
        }
    
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchResults = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyMarketWatchItemModel>)value;
        }
    
        public void SetValue(object obj, object value, object[] index) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchResults[(int)index[0]] = (Sandbox.Game.Screens.Models.MyMarketWatchItemModel)value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SelectedMarketItem_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(Sandbox.Game.Screens.Models.MyMarketWatchItemModel); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SelectedMarketItem;
        }
    
        public object GetValue(object obj, object[] index) {
            return null;
        }
    
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SelectedMarketItem = (Sandbox.Game.Screens.Models.MyMarketWatchItemModel)value;
        }
    
        public void SetValue(object obj, object value, object[] index) {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsSearchMessageVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(bool); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsSearchMessageVisible;
        }
    
        public object GetValue(object obj, object[] index) {
            return null;
        }
    
        public void SetValue(object obj, object value) {
        }
    
        public void SetValue(object obj, object value, object[] index) {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SearchMessageLines_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(System.Collections.Generic.List<string>); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchMessageLines;
        }
    
        public object GetValue(object obj, object[] index) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchMessageLines[(int)index[0]];
        }
    
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchMessageLines = (System.Collections.Generic.List<string>)value;
        }
    
        public void SetValue(object obj, object value, object[] index) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).SearchMessageLines[(int)index[0]] = (string)value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsSearching_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(bool); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsSearching;
        }
    
        public object GetValue(object obj, object[] index) {
            return null;
        }
    
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsSearching = (bool)value;
        }
    
        public void SetValue(object obj, object value, object[] index) {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsKeyboardLastUsed_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(bool); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsKeyboardLastUsed;
        }
    
        public object GetValue(object obj, object[] index) {
            return null;
        }
    
        public void SetValue(object obj, object value) {
        }
    
        public void SetValue(object obj, object value, object[] index) {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsItemSelected_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(bool); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsItemSelected;
        }
    
        public object GetValue(object obj, object[] index) {
            return null;
        }
    
        public void SetValue(object obj, object value) {
        }
    
        public void SetValue(object obj, object value, object[] index) {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsJoystickLastUsed_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(bool); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsJoystickLastUsed;
        }
    
        public object GetValue(object obj, object[] index) {
            return null;
        }
    
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsJoystickLastUsed = (bool)value;
        }
    
        public void SetValue(object obj, object value, object[] index) {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsSearchHelpVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(bool); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)obj).IsSearchHelpVisible;
        }
    
        public object GetValue(object obj, object[] index) {
            return null;
        }
    
        public void SetValue(object obj, object value) {
        }
    
        public void SetValue(object obj, object value, object[] index) {
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_IsAdministrationVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType {
            get { return typeof(bool); }
        }
    
        public bool IsResolved {
            get { return true; }
        }
    
        public object GetValue(object obj) {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)obj).IsAdministrationVisible;
        }
    
        public object GetValue(object obj, object[] index) {
            return null;
        }
    
        public void SetValue(object obj, object value) {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)obj).IsAdministrationVisible = (bool)value;
        }
    
        public void SetValue(object obj, object value, object[] index) {
        }
    }
}
