/*
 * Lets the data-binding layer read and write properties of three terminal view models: stored
 * grids, active grids and grid storage. Each nested class implements IPropertyInfo for one
 * property, casting the untyped target object to the concrete view model and accessing that
 * property by a direct member access. A caller asks PropertyType for the value type, sees
 * IsResolved as true in every class here, then calls GetValue or SetValue with the source object.
 * Classes for read-only values leave both SetValue overloads empty, so writes are dropped without
 * error. Only the GridItems accessor handles the indexed overloads; every other class returns null
 * for an indexed read and ignores an indexed write.
 */
namespace EmptyKeys.UserInterface.Generated.ServicesTerminalView_Bindings {
    
    
    #pragma warning disable 1591

        /// <summary>
        /// Read-only accessor for MyStoredGridsViewModel.IsPCUInfoVisible: GetValue returns the
        /// flag boxed as a bool, and both SetValue overloads are empty, so a binding that writes
        /// back cannot change it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyStoredGridsViewModel_IsPCUInfoVisible_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            /// <summary>
            /// Reports the static type of the value to the caller, and must match what GetValue
            /// boxes, here a bool.
            /// </summary>
            public global::System.Type PropertyType {
                get {
                    return typeof(bool);
                }
            }
            
            /// <summary>
            /// Constant true, because the property is reached by a direct member access in GetValue
            /// rather than looked up by name at run time.
            /// </summary>
            public bool IsResolved {
                get {
                    return true;
                }
            }
            
            /// <summary>
            /// The cast requires obj to be a MyStoredGridsViewModel: another type throws
            /// InvalidCastException, and null passes the cast but then throws
            /// NullReferenceException on the member access.
            /// </summary>
            public object GetValue(object obj) {
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyStoredGridsViewModel)(obj)).IsPCUInfoVisible;
            }
            
            /// <summary>
            /// A bool has no indexer, so the indexed read returns null whatever index holds and
            /// never touches obj.
            /// </summary>
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            /// <summary>
            /// Empty body: the assignment is discarded without error, so the view model remains the
            /// only writer of this value.
            /// </summary>
            public void SetValue(object obj, object value) {
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// Read-only accessor for MyStoredGridsViewModel.AvailablePCU, typed as int.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyStoredGridsViewModel_AvailablePCU_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
                get {
                    return typeof(int);
                }
            }
            
            public bool IsResolved {
                get {
                    return true;
                }
            }
            
            /// <summary>
            /// Each call boxes the int anew, so two reads of the same value, say 250, are equal by
            /// Equals but are different objects by reference.
            /// </summary>
            public object GetValue(object obj) {
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyStoredGridsViewModel)(obj)).AvailablePCU;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            /// <summary>
            /// No write path: AvailablePCU can only change inside the view model.
            /// </summary>
            public void SetValue(object obj, object value) {
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// Read-only accessor for MyStoredGridsViewModel.MaxPCU, built the same way as AvailablePCU
        /// above.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyStoredGridsViewModel_MaxPCU_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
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
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyStoredGridsViewModel)(obj)).MaxPCU;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            public void SetValue(object obj, object value) {
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// Read-only accessor for MyStoredGridsViewModel.IsUnlimitedPCUVisible, a bool that only
        /// the view model sets.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyStoredGridsViewModel_IsUnlimitedPCUVisible_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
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
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyStoredGridsViewModel)(obj)).IsUnlimitedPCUVisible;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            public void SetValue(object obj, object value) {
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// Read-write accessor for the MyActiveGridsViewModel held by MyGridStorageViewModel, which
        /// lets a binding reach into the nested view model through this property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyGridStorageViewModel_ActiveGridsViewModel_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
                get {
                    return typeof(global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel);
                }
            }
            
            public bool IsResolved {
                get {
                    return true;
                }
            }
            
            /// <summary>
            /// Returns the current reference, which may be null if the view model has not set it.
            /// </summary>
            public object GetValue(object obj) {
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridStorageViewModel)(obj)).ActiveGridsViewModel;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            /// <summary>
            /// A reference cast: null passes through and clears the property, while an object that
            /// is not a MyActiveGridsViewModel throws InvalidCastException before anything is
            /// assigned.
            /// </summary>
            public void SetValue(object obj, object value) {
                ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridStorageViewModel)(obj)).ActiveGridsViewModel = ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(value));
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// The only accessor here that supports indexing, exposing MyActiveGridsViewModel.GridItems
        /// both as a whole collection and item by item.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyActiveGridsViewModel_GridItems_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
                get {
                    return typeof(global::System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridStorageItemModel>);
                }
            }
            
            public bool IsResolved {
                get {
                    return true;
                }
            }
            
            /// <summary>
            /// Returns the collection itself, not a copy, so changes made through it by the caller
            /// land in the view model's list.
            /// </summary>
            public object GetValue(object obj) {
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).GridItems;
            }
            
            /// <summary>
            /// Only index[0] is read and it must be a boxed int: a boxed long throws
            /// InvalidCastException, a null index array throws NullReferenceException, and a
            /// position past the end throws ArgumentOutOfRangeException. For example, index {2}
            /// returns the third item.
            /// </summary>
            public object GetValue(object obj, object[] index) {
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).GridItems[((int)(index[0]))];
            }
            
            /// <summary>
            /// Replaces the whole collection reference; handlers subscribed to the old collection's
            /// CollectionChanged are not moved to the new one by this call.
            /// </summary>
            public void SetValue(object obj, object value) {
                ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).GridItems = ((global::System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridStorageItemModel>)(value));
            }
            
            /// <summary>
            /// Goes through the ObservableCollection indexer, which replaces the item at that
            /// position and raises a Replace notification; index {0} swaps the first item, and the
            /// value must be a MyGridStorageItemModel or null.
            /// </summary>
            public void SetValue(object obj, object value, object[] index) {
                ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).GridItems[((int)(index[0]))] = ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridStorageItemModel)(value));
            }
        }
        
        /// <summary>
        /// Read-write accessor for MyActiveGridsViewModel.SelectedItem, the item model chosen in
        /// the list.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyActiveGridsViewModel_SelectedItem_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
                get {
                    return typeof(global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridStorageItemModel);
                }
            }
            
            public bool IsResolved {
                get {
                    return true;
                }
            }
            
            public object GetValue(object obj) {
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).SelectedItem;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            /// <summary>
            /// A null value passes the cast and is assigned as is, leaving no selected item; a
            /// value of another type throws InvalidCastException.
            /// </summary>
            public void SetValue(object obj, object value) {
                ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).SelectedItem = ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridStorageItemModel)(value));
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// Read-only accessor for MyActiveGridsViewModel.IsPagingVisible; writes through either
        /// overload are ignored.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyActiveGridsViewModel_IsPagingVisible_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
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
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).IsPagingVisible;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            public void SetValue(object obj, object value) {
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// Read-write accessor for MyActiveGridsViewModel.CurrentPage, typed as int.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyActiveGridsViewModel_CurrentPage_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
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
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).CurrentPage;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            /// <summary>
            /// Unboxes value, so it must be a boxed int: null throws NullReferenceException and a
            /// boxed long or double throws InvalidCastException. No range check happens here, so 0,
            /// negative numbers or a page past TotalPages reach the view model unchanged.
            /// </summary>
            public void SetValue(object obj, object value) {
                ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).CurrentPage = ((int)(value));
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// Read-write accessor for MyActiveGridsViewModel.TotalPages, typed as int.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyActiveGridsViewModel_TotalPages_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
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
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).TotalPages;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            /// <summary>
            /// Same unboxing rules as CurrentPage: value must be a boxed int, and no check against
            /// CurrentPage is made here.
            /// </summary>
            public void SetValue(object obj, object value) {
                ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).TotalPages = ((int)(value));
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// Read-only accessor for MyActiveGridsViewModel.IsPCUInfoVisible, matching the
        /// stored-grids accessor of the same name but cast to the active-grids type.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyActiveGridsViewModel_IsPCUInfoVisible_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
                get {
                    return typeof(bool);
                }
            }
            
            public bool IsResolved {
                get {
                    return true;
                }
            }
            
            /// <summary>
            /// Passing a MyStoredGridsViewModel here throws InvalidCastException; each accessor
            /// works only with the view model type it casts to.
            /// </summary>
            public object GetValue(object obj) {
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).IsPCUInfoVisible;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            public void SetValue(object obj, object value) {
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// Read-only accessor for MyActiveGridsViewModel.AvailablePCU, returned as a boxed int.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyActiveGridsViewModel_AvailablePCU_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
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
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).AvailablePCU;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            public void SetValue(object obj, object value) {
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// Read-only accessor for MyActiveGridsViewModel.MaxPCU, returned as a boxed int.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyActiveGridsViewModel_MaxPCU_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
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
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).MaxPCU;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            public void SetValue(object obj, object value) {
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// Read-only accessor for MyActiveGridsViewModel.IsUnlimitedPCUVisible, returned as a boxed
        /// bool.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyActiveGridsViewModel_IsUnlimitedPCUVisible_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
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
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyActiveGridsViewModel)(obj)).IsUnlimitedPCUVisible;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            public void SetValue(object obj, object value) {
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// Read-only accessor for MyGridStorageViewModel.IsKeyboardLastUsed; unlike
        /// IsJoystickLastUsed below, writes to it are ignored here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyGridStorageViewModel_IsKeyboardLastUsed_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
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
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridStorageViewModel)(obj)).IsKeyboardLastUsed;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            public void SetValue(object obj, object value) {
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// Read-write accessor for MyGridStorageViewModel.IsFunctionButtonEnabled, typed as bool.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyGridStorageViewModel_IsFunctionButtonEnabled_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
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
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridStorageViewModel)(obj)).IsFunctionButtonEnabled;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            /// <summary>
            /// Unboxes value as bool: a null value throws NullReferenceException and a value of
            /// another type throws InvalidCastException, so the property is left unchanged on bad
            /// input.
            /// </summary>
            public void SetValue(object obj, object value) {
                ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridStorageViewModel)(obj)).IsFunctionButtonEnabled = ((bool)(value));
            }
            
            public void SetValue(object obj, object value, object[] index) {
            }
        }
        
        /// <summary>
        /// Read-write accessor for MyGridStorageViewModel.IsJoystickLastUsed, so a binding can set
        /// this flag while IsKeyboardLastUsed stays read-only.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
        public class MyGridStorageViewModel_IsJoystickLastUsed_PropertyInfo : global::EmptyKeys.UserInterface.Data.IPropertyInfo {
            public global::System.Type PropertyType {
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
                return ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridStorageViewModel)(obj)).IsJoystickLastUsed;
            }
            
            public object GetValue(object obj, object[] index) {
                return null;
            }
            
            /// <summary>
            /// Same unboxing rules as IsFunctionButtonEnabled: only a boxed bool is accepted.
            /// </summary>
            public void SetValue(object obj, object value) {
                ((global::Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridStorageViewModel)(obj)).IsJoystickLastUsed = ((bool)(value));
            }
            
            /// <summary>
            /// No indexed form exists for a bool, so this overload ignores both the value and the
            /// index.
            /// </summary>
            public void SetValue(object obj, object value, object[] index) {
            }
        }
    
    #pragma warning restore 1591
}
