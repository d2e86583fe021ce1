using System;
using System.CodeDom.Compiler;

using EmptyKeys.UserInterface.Data;
using System.Collections.ObjectModel;
using Sandbox.Game.Screens.Models;
using Sandbox.Game.Screens.ViewModels;
using EmptyKeys.UserInterface.Media;
using EmptyKeys.UserInterface.Media.Imaging;
namespace EmptyKeys.UserInterface.Generated.PlayerTradeView_Bindings
{
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlayerTradeViewModel_InventoryItems_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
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
            return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).InventoryItems;
        }
        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).InventoryItems[(int)index[0]];
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).InventoryItems = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryItemModel>)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).InventoryItems[(int)index[0]] = (Sandbox.Game.Screens.Models.MyInventoryItemModel)value;
        }
    }
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyInventoryItemModel_Icon_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.Models.MyInventoryItemModel)(obj)).Icon;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.Models.MyInventoryItemModel)(obj)).Icon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlayerTradeViewModel_LocalPlayerOfferItems_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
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
            return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).LocalPlayerOfferItems;
        }
        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).LocalPlayerOfferItems[(int)index[0]];
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).LocalPlayerOfferItems = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryItemModel>)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).LocalPlayerOfferItems[(int)index[0]] = (Sandbox.Game.Screens.Models.MyInventoryItemModel)value;
        }
    }
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlayerTradeViewModel_LocalPlayerOfferCurrencyMaximum_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).LocalPlayerOfferCurrencyMaximum;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).LocalPlayerOfferCurrencyMaximum = (float)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlayerTradeViewModel_LocalPlayerOfferPcu_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).LocalPlayerOfferPcu;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).LocalPlayerOfferPcu = (float)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlayerTradeViewModel_OtherPlayerOfferItems_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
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
            return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).OtherPlayerOfferItems;
        }
        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).OtherPlayerOfferItems[(int)index[0]];
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).OtherPlayerOfferItems = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryItemModel>)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).OtherPlayerOfferItems[(int)index[0]] = (Sandbox.Game.Screens.Models.MyInventoryItemModel)value;
        }
    }
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlayerTradeViewModel_IsSubmitOfferEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).IsSubmitOfferEnabled;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).IsSubmitOfferEnabled = (bool)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlayerTradeViewModel_IsAcceptVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).IsAcceptVisible;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).IsAcceptVisible = (bool)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlayerTradeViewModel_IsAcceptEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).IsAcceptEnabled;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).IsAcceptEnabled = (bool)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlayerTradeViewModel_IsCancelVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).IsCancelVisible;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyPlayerTradeViewModel)(obj)).IsCancelVisible = (bool)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
}
