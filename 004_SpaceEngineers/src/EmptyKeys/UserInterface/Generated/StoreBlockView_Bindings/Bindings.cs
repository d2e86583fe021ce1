/*
 * Gives a UI data-binding layer typed access to properties of two view models, the inventory
 * target model and the store block model, through one IPropertyInfo class per property. Each class
 * reports the property's declared type and reports itself as resolved. It reads or writes the
 * property by casting the untyped target object to the concrete view model. The two
 * ObservableCollection properties also support indexed access, where index[0] is unboxed to int
 * and used as a position in the collection; for every other property the indexed getter returns
 * null and the indexed setter does nothing. No class keeps any fields, so one instance can serve
 * any number of bindings.
 */
namespace EmptyKeys.UserInterface.Generated.StoreBlockView_Bindings
{
    /// <summary>
    /// Exposes InventoryItems, a collection property, so both whole-value access and per-element
    /// access do real work.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyInventoryTargetViewModel_InventoryItems_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public global::System.Type PropertyType
        {
            get
            {
                // PropertyType tells the binder what the property holds: here the closed generic
                // collection type, not the element type that the indexed accessors deal in.
                return typeof(global::System.Collections.ObjectModel.ObservableCollection<global::Sandbox.Game.Screens.Models.MyInventoryItemModel>);
            }
        }
        
        public bool IsResolved
        {
            get
            {
                // Always true: every accessor below is fixed to one concrete member, so nothing is
                // left to look up at run time.
                return true;
            }
        }
        
        /// <summary>
        /// obj must be a MyInventoryTargetViewModel; any other type throws InvalidCastException,
        /// and null passes the cast but then fails on member access with NullReferenceException.
        /// </summary>
        public object GetValue(object obj)
        {
            return ((global::Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).InventoryItems;
        }
        
        /// <summary>
        /// index[0] must be a boxed int; a boxed long or short makes the unboxing cast throw, an
        /// empty array throws IndexOutOfRangeException, and a position outside 0..Count-1 throws
        /// from the collection indexer. With three items, index {2} returns the last one.
        /// </summary>
        public object GetValue(object obj, object[] index)
        {
            return ((global::Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).InventoryItems[((int)(index[0]))];
        }
        
        /// <summary>
        /// Replaces the whole collection reference rather than its contents; value may be null,
        /// since a reference cast of null succeeds.
        /// </summary>
        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).InventoryItems = ((global::System.Collections.ObjectModel.ObservableCollection<global::Sandbox.Game.Screens.Models.MyInventoryItemModel>)(value));
        }
        
        /// <summary>
        /// Overwrites one element in place, which the ObservableCollection reports as a replace
        /// rather than an add or a remove; the same index rules as the indexed getter apply.
        /// </summary>
        public void SetValue(object obj, object value, object[] index)
        {
            ((global::Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).InventoryItems[((int)(index[0]))] = ((global::Sandbox.Game.Screens.Models.MyInventoryItemModel)(value));
        }
    }
    
    /// <summary>
    /// Exposes the float BalanceChangeValue, which has no indexer, so only the plain getter and
    /// setter do real work.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyInventoryTargetViewModel_BalanceChangeValue_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public global::System.Type PropertyType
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
            // The float is boxed on return, so each call yields a new object even when the value
            // has not changed.
            return ((global::Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).BalanceChangeValue;
        }
        
        public object GetValue(object obj, object[] index)
        {
            // Non-indexed property: indexed reads return null instead of throwing, whatever index
            // array is passed, even an empty one.
            return null;
        }
        
        /// <summary>
        /// The unboxing cast needs a boxed float exactly: a boxed double such as 1.5 or a boxed int
        /// such as 2 throws InvalidCastException, and null throws NullReferenceException, so any
        /// converter in front of this must produce float.
        /// </summary>
        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.ViewModels.MyInventoryTargetViewModel)(obj)).BalanceChangeValue = ((float)(value));
        }
        
        /// <summary>
        /// Indexed writes are silently ignored for this scalar property, so no exception signals a
        /// mistaken indexed binding.
        /// </summary>
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    
    /// <summary>
    /// Exposes the bool IsPreviewEnabled on the store block view model, following the same pattern
    /// and casting rules as the float properties, with bool in place of float.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_IsPreviewEnabled_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public global::System.Type PropertyType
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
            return ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).IsPreviewEnabled;
        }
        
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        
        /// <summary>
        /// value must be a boxed bool; null or any other boxed type throws during unboxing.
        /// </summary>
        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).IsPreviewEnabled = ((bool)(value));
        }
        
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    
    /// <summary>
    /// Exposes AmountToBuyMaximum as a float with no indexed access; this class only passes values
    /// through and checks nothing against AmountToBuy.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_AmountToBuyMaximum_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public global::System.Type PropertyType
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
            return ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).AmountToBuyMaximum;
        }
        
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        
        /// <summary>
        /// Same exact-float requirement as BalanceChangeValue: a boxed double or int is rejected by
        /// the unboxing cast.
        /// </summary>
        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).AmountToBuyMaximum = ((float)(value));
        }
        
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    
    /// <summary>
    /// Exposes AmountToBuy as a float; reads box the value and writes require a boxed float.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_AmountToBuy_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public global::System.Type PropertyType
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
            return ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).AmountToBuy;
        }
        
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        
        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).AmountToBuy = ((float)(value));
        }
        
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    
    /// <summary>
    /// Exposes IsJoystickLastUsed, a member reached through the MyViewModelBase type rather than
    /// directly on MyStoreBlockViewModel.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_IsJoystickLastUsed_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public global::System.Type PropertyType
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
            // The extra cast up to MyViewModelBase makes member lookup bind to the member as
            // declared on the base type, so a same-named member hidden in the derived class would
            // not be used.
            return ((global::Sandbox.Game.Screens.ViewModels.MyViewModelBase)((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj))).IsJoystickLastUsed;
        }
        
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        
        /// <summary>
        /// Writes go through the same base-typed view, so reads and writes always reach the same
        /// member.
        /// </summary>
        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.ViewModels.MyViewModelBase)((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj))).IsJoystickLastUsed = ((bool)(value));
        }
        
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    
    /// <summary>
    /// Exposes the bool IsSellTabVisible; the scalar pattern and its exact-bool unboxing rule
    /// apply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_IsSellTabVisible_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public global::System.Type PropertyType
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
            return ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).IsSellTabVisible;
        }
        
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        
        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).IsSellTabVisible = ((bool)(value));
        }
        
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    
    /// <summary>
    /// Exposes OrderedItems, the second collection property; it mirrors InventoryItems, with
    /// MyStoreItemModel elements.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_OrderedItems_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public global::System.Type PropertyType
        {
            get
            {
                return typeof(global::System.Collections.ObjectModel.ObservableCollection<global::Sandbox.Game.Screens.Models.MyStoreItemModel>);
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
            return ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).OrderedItems;
        }
        
        public object GetValue(object obj, object[] index)
        {
            // Same rules as the inventory indexer: index[0] must be a boxed int within 0..Count-1,
            // otherwise the cast or the collection indexer throws.
            return ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).OrderedItems[((int)(index[0]))];
        }
        
        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).OrderedItems = ((global::System.Collections.ObjectModel.ObservableCollection<global::Sandbox.Game.Screens.Models.MyStoreItemModel>)(value));
        }
        
        /// <summary>
        /// Replaces one element; value must be a MyStoreItemModel or null, otherwise the cast
        /// throws InvalidCastException.
        /// </summary>
        public void SetValue(object obj, object value, object[] index)
        {
            ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).OrderedItems[((int)(index[0]))] = ((global::Sandbox.Game.Screens.Models.MyStoreItemModel)(value));
        }
    }
    
    /// <summary>
    /// Exposes SelectedOrderItem as a single MyStoreItemModel reference; it has no indexer,
    /// although its type matches the elements of OrderedItems.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_SelectedOrderItem_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public global::System.Type PropertyType
        {
            get
            {
                return typeof(global::Sandbox.Game.Screens.Models.MyStoreItemModel);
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
            return ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).SelectedOrderItem;
        }
        
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        
        /// <summary>
        /// Null passes the reference cast and is stored as is, so no value check happens here.
        /// </summary>
        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).SelectedOrderItem = ((global::Sandbox.Game.Screens.Models.MyStoreItemModel)(value));
        }
        
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    
    /// <summary>
    /// Exposes the float AmountToSell with the same boxing and exact-float rules as AmountToBuy.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_AmountToSell_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public global::System.Type PropertyType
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
            return ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).AmountToSell;
        }
        
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        
        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).AmountToSell = ((float)(value));
        }
        
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    
    /// <summary>
    /// Exposes MarketWatchViewModel for reading only: both setters are empty, so a binding can
    /// fetch the nested view model and bind into its members but cannot replace it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoreBlockViewModel_MarketWatchViewModel_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public global::System.Type PropertyType
        {
            get
            {
                return typeof(global::Sandbox.Game.Screens.ViewModels.MyMarketWatchViewModel);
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
            return ((global::Sandbox.Game.Screens.ViewModels.MyStoreBlockViewModel)(obj)).MarketWatchViewModel;
        }
        
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        
        /// <summary>
        /// Writes are discarded without error, whatever value is passed, including null or one of
        /// the wrong type.
        /// </summary>
        public void SetValue(object obj, object value)
        {
        }
        
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
}
