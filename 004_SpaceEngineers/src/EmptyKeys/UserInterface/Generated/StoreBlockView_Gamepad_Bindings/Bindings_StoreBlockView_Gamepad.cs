#pragma warning disable 108

namespace EmptyKeys.UserInterface.Generated.StoreBlockView_Gamepad_Bindings
{
    using EmptyKeys.UserInterface.Media;
    using EmptyKeys.UserInterface;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_OfferPricePerUnit_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get { return typeof(float); }
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).OfferPricePerUnit;
        }

        public object GetValue(object obj, object[] index)
        {
			return null;
        }

        public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).OfferPricePerUnit = (float)value;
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
            get { return typeof(bool); }
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).IsTabNewOrderVisible;
        }

        public object GetValue(object obj, object[] index)
        {
			return null;
        }

        public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).IsTabNewOrderVisible = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
		{
        }
	}

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockAdministrationViewModel_SelectedOrderItem_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get { return typeof(Sandbox.Game.Screens.Models.MyOrderItemModel); }
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).SelectedOrderItem;
        }

        public object GetValue(object obj, object[] index)
        {
			return null;
        }

        public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).SelectedOrderItem = (Sandbox.Game.Screens.Models.MyOrderItemModel)value;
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
            get { return typeof(float); }
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).OrderAmount;
        }

        public object GetValue(object obj, object[] index)
        {
			return null;
        }

        public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).OrderAmount = (float)value;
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
            get { return typeof(float); }
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).OrderPricePerUnitMaximum;
        }

        public object GetValue(object obj, object[] index)
        {
			return null;
        }

        public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).OrderPricePerUnitMaximum = (float)value;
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
            get { return typeof(float); }
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).OrderPricePerUnit;
        }

        public object GetValue(object obj, object[] index)
        {
			return null;
        }

        public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyStoreBlockAdministrationViewModel)obj).OrderPricePerUnit = (float)value;
        }

        public void SetValue(object obj, object value, object[] index)
		{
        }
	}
}
#pragma warning restore 108
#pragma warning disable 108

namespace EmptyKeys.UserInterface.Generated.StoreBlockView_Bindings
{
    using EmptyKeys.UserInterface.Media;
    using EmptyKeys.UserInterface;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_BackgroundOverlay_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get { return typeof(EmptyKeys.UserInterface.Media.ColorW); }
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)obj)).BackgroundOverlay;
        }

        public object GetValue(object obj, object[] index)
        {
			return null;
        }

        public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyViewModelBase)((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)obj)).BackgroundOverlay = (EmptyKeys.UserInterface.Media.ColorW)value;
        }

        public void SetValue(object obj, object value, object[] index)
		{
        }
	}

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_IsBuyTabVisible_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get { return typeof(bool); }
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)obj).IsBuyTabVisible;
        }

        public object GetValue(object obj, object[] index)
        {
			return null;
        }

        public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)obj).IsBuyTabVisible = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
		{
        }
	}

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_OfferedItems_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get { return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyStoreItemModel>); }
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)obj).OfferedItems;
        }

        public object GetValue(object obj, object[] index)
        {
			return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)obj).OfferedItems[(int)index[0]];
        }

        public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)obj).OfferedItems = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyStoreItemModel>)value;
        }

        public void SetValue(object obj, object value, object[] index)
		{
			((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)obj).OfferedItems[(int)index[0]] = (Sandbox.Game.Screens.Models.MyStoreItemModel)value;
        }
	}

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_SelectedOfferItem_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get { return typeof(Sandbox.Game.Screens.Models.MyStoreItemModel); }
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)obj).SelectedOfferItem;
        }

        public object GetValue(object obj, object[] index)
        {
			return null;
        }

        public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)obj).SelectedOfferItem = (Sandbox.Game.Screens.Models.MyStoreItemModel)value;
        }

        public void SetValue(object obj, object value, object[] index)
		{
        }
	}

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyInventoryTargetViewModel_ShowNextUpdateTimer_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get { return typeof(bool); }
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)obj).ShowNextUpdateTimer;
        }

        public object GetValue(object obj, object[] index)
        {
			return null;
        }

        public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)obj).ShowNextUpdateTimer = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
		{
        }
	}

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyInventoryTargetViewModel_Inventories_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get { return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryTargetModel>); }
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)obj).Inventories;
        }

        public object GetValue(object obj, object[] index)
        {
			return ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)obj).Inventories[(int)index[0]];
        }

        public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)obj).Inventories = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyInventoryTargetModel>)value;
        }

        public void SetValue(object obj, object value, object[] index)
		{
			((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)obj).Inventories[(int)index[0]] = (Sandbox.Game.Screens.Models.MyInventoryTargetModel)value;
        }
	}

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyInventoryTargetViewModel_SelectedInventoryIndex_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public System.Type PropertyType
        {
            get { return typeof(int); }
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)obj).SelectedInventoryIndex;
        }

        public object GetValue(object obj, object[] index)
        {
			return null;
        }

        public void SetValue(object obj, object value)
		{
			((Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)obj).SelectedInventoryIndex = (int)value;
        }

        public void SetValue(object obj, object value, object[] index)
		{
        }
	}
}
#pragma warning restore 108
