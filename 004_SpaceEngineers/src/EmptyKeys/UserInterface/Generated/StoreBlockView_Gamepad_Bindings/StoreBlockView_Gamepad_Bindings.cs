#pragma warning disable 109
namespace EmptyKeys.UserInterface.Generated.StoreBlockView_Gamepad_Bindings
{
    using System;
    using System.CodeDom.Compiler;

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyInventoryTargetViewModel_Inventories_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryTargetModel>);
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
            return ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).@Inventories;
        }
        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).@Inventories[(System.Int32)index[0]];
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).@Inventories = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryTargetModel>)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).@Inventories[(System.Int32)index[0]] = (Sandbox.Game.Screens.Models.MyInventoryTargetModel)value;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyInventoryTargetViewModel_SelectedInventoryIndex_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(System.Int32);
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
            return ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).@SelectedInventoryIndex;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).@SelectedInventoryIndex = (System.Int32)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            return;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyInventoryTargetViewModel_InventoryItems_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryItemModel>);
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
            return ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).@InventoryItems;
        }
        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).@InventoryItems[(System.Int32)index[0]];
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).@InventoryItems = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryItemModel>)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).@InventoryItems[(System.Int32)index[0]] = (Sandbox.Game.Screens.Models.MyInventoryItemModel)value;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_IsSellTabVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).@IsSellTabVisible;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).@IsSellTabVisible = (System.Boolean)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            return;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_OrderedItems_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).@OrderedItems;
        }
        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).@OrderedItems[(System.Int32)index[0]];
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).@OrderedItems = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyStoreItemModel>)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).@OrderedItems[(System.Int32)index[0]] = (Sandbox.Game.Screens.Models.MyStoreItemModel)value;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_SelectedOrderItem_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).@SelectedOrderItem;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).@SelectedOrderItem = (Sandbox.Game.Screens.Models.MyStoreItemModel)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            return;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_AmountToSell_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).@AmountToSell;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).@AmountToSell = (System.Single)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            return;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_MarketWatchViewModel_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel);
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
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).@MarketWatchViewModel;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            return;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            return;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsSearchLabelVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@IsSearchLabelVisible;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@IsSearchLabelVisible = (System.Boolean)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            return;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_StoreItems_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@StoreItems;
        }
        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@StoreItems[(System.Int32)index[0]];
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@StoreItems = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyOrderItemModel>)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@StoreItems[(System.Int32)index[0]] = (Sandbox.Game.Screens.Models.MyOrderItemModel)value;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SelectedStoreItem_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@SelectedStoreItem;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@SelectedStoreItem = (Sandbox.Game.Screens.Models.MyOrderItemModel)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            return;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_ListingTypes_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@ListingTypes;
        }
        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@ListingTypes[(System.Int32)index[0]];
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@ListingTypes = (System.Collections.Generic.List<System.String>)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@ListingTypes[(System.Int32)index[0]] = (System.String)value;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SelectedListingTypesIndex_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(System.Int32);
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@SelectedListingTypesIndex;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@SelectedListingTypesIndex = (System.Int32)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            return;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsPlayerStoresSearchEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@IsPlayerStoresSearchEnabled;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel)(obj)).@IsPlayerStoresSearchEnabled = (System.Boolean)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            return;
        }
    }

}
