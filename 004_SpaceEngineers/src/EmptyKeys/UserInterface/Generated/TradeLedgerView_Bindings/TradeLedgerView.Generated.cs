using EmptyKeys.UserInterface;
using EmptyKeys.UserInterface.Controls;
using EmptyKeys.UserInterface.Generated;
using EmptyKeys.UserInterface.Media;
using EmptyKeys.UserInterface.Media.Animation;
using Sandbox.Game.Screens.UI.Views;
using Sandbox.Game.Screens.ViewModels;
using System;
using System.Linq;
using EmptyKeys.UserInterface.Data;
using EmptyKeys.UserInterface.Media.Imaging;
using VRage;
using System.Collections.ObjectModel;
using Sandbox.Game.Screens.Models;
using EmptyKeys.UserInterface.Charts;


namespace EmptyKeys.UserInterface.Generated.TradeLedgerView_Bindings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyTradeLedgerViewModel_MaxWidth_PropertyInfo : IPropertyInfo
    {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public Type PropertyType
        {
            get
            {
                return typeof(float);
            }
        }
    
        /// <summary>
        /// Gets a value indicating whether this instance is resolved.
        /// </summary>
        /// <value><c>true</c> if this instance is resolved; otherwise, <c>false</c>.</value>
        public bool IsResolved
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Gets property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyTradeLedgerViewModel)obj).MaxWidth;
        }
    
        /// <summary>
        /// Gets indexed property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="index">The index.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        /// <summary>
        /// Sets the property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyTradeLedgerViewModel)obj).MaxWidth = (float)value;
        }
    
        /// <summary>
        /// Sets indexed property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        /// <param name="index">The index.</param>
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyTradeLedgerViewModel_BackgroundOverlay_PropertyInfo : IPropertyInfo
    {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public Type PropertyType
        {
            get
            {
                return typeof(EmptyKeys.UserInterface.Media.ColorW);
            }
        }
    
        /// <summary>
        /// Gets a value indicating whether this instance is resolved.
        /// </summary>
        /// <value><c>true</c> if this instance is resolved; otherwise, <c>false</c>.</value>
        public bool IsResolved
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Gets property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyTradeLedgerViewModel)obj).BackgroundOverlay;
        }
    
        /// <summary>
        /// Gets indexed property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="index">The index.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        /// <summary>
        /// Sets the property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyTradeLedgerViewModel)obj).BackgroundOverlay = (EmptyKeys.UserInterface.Media.ColorW)value;
        }
    
        /// <summary>
        /// Sets indexed property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        /// <param name="index">The index.</param>
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyTradeLedgerViewModel_IsJoystickLastUsed_PropertyInfo : IPropertyInfo
    {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public Type PropertyType
        {
            get
            {
                return typeof(bool);
            }
        }
    
        /// <summary>
        /// Gets a value indicating whether this instance is resolved.
        /// </summary>
        /// <value><c>true</c> if this instance is resolved; otherwise, <c>false</c>.</value>
        public bool IsResolved
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Gets property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyTradeLedgerViewModel)obj).IsJoystickLastUsed;
        }
    
        /// <summary>
        /// Gets indexed property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="index">The index.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        /// <summary>
        /// Sets the property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyTradeLedgerViewModel)obj).IsJoystickLastUsed = (bool)value;
        }
    
        /// <summary>
        /// Sets indexed property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        /// <param name="index">The index.</param>
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyTradeLedgerViewModel_ActiveContractsViewModel_PropertyInfo : IPropertyInfo
    {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public Type PropertyType
        {
            get
            {
                return typeof(Sandbox.Game.Screens.ViewModels.MyContractsActiveViewModel);
            }
        }
    
        /// <summary>
        /// Gets a value indicating whether this instance is resolved.
        /// </summary>
        /// <value><c>true</c> if this instance is resolved; otherwise, <c>false</c>.</value>
        public bool IsResolved
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Gets property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyTradeLedgerViewModel)obj).ActiveContractsViewModel;
        }
    
        /// <summary>
        /// Gets indexed property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="index">The index.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        /// <summary>
        /// Sets the property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyTradeLedgerViewModel)obj).ActiveContractsViewModel = (Sandbox.Game.Screens.ViewModels.MyContractsActiveViewModel)value;
        }
    
        /// <summary>
        /// Sets indexed property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        /// <param name="index">The index.</param>
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyContractsActiveViewModel_ActiveContracts_PropertyInfo : IPropertyInfo
    {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public Type PropertyType
        {
            get
            {
                return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyContractModel>);
            }
        }
    
        /// <summary>
        /// Gets a value indicating whether this instance is resolved.
        /// </summary>
        /// <value><c>true</c> if this instance is resolved; otherwise, <c>false</c>.</value>
        public bool IsResolved
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Gets property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyContractsActiveViewModel)obj).ActiveContracts;
        }
    
        /// <summary>
        /// Gets indexed property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="index">The index.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyContractsActiveViewModel)obj).ActiveContracts[(int)index[0]];
        }
    
        /// <summary>
        /// Sets the property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyContractsActiveViewModel)obj).ActiveContracts = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyContractModel>)value;
        }
    
        /// <summary>
        /// Sets indexed property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        /// <param name="index">The index.</param>
        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.ViewModels.MyContractsActiveViewModel)obj).ActiveContracts[(int)index[0]] = (Sandbox.Game.Screens.Models.MyContractModel)value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyContractsActiveViewModel_SelectedActiveContract_PropertyInfo : IPropertyInfo
    {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public Type PropertyType
        {
            get
            {
                return typeof(Sandbox.Game.Screens.Models.MyContractModel);
            }
        }
    
        /// <summary>
        /// Gets a value indicating whether this instance is resolved.
        /// </summary>
        /// <value><c>true</c> if this instance is resolved; otherwise, <c>false</c>.</value>
        public bool IsResolved
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Gets property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyContractsActiveViewModel)obj).SelectedActiveContract;
        }
    
        /// <summary>
        /// Gets indexed property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="index">The index.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        /// <summary>
        /// Sets the property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyContractsActiveViewModel)obj).SelectedActiveContract = (Sandbox.Game.Screens.Models.MyContractModel)value;
        }
    
        /// <summary>
        /// Sets indexed property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        /// <param name="index">The index.</param>
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyContractsActiveViewModel_IsNoActiveContractVisible_PropertyInfo : IPropertyInfo
    {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public Type PropertyType
        {
            get
            {
                return typeof(bool);
            }
        }
    
        /// <summary>
        /// Gets a value indicating whether this instance is resolved.
        /// </summary>
        /// <value><c>true</c> if this instance is resolved; otherwise, <c>false</c>.</value>
        public bool IsResolved
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Gets property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyContractsActiveViewModel)obj).IsNoActiveContractVisible;
        }
    
        /// <summary>
        /// Gets indexed property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="index">The index.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        /// <summary>
        /// Sets the property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyContractsActiveViewModel)obj).IsNoActiveContractVisible = (bool)value;
        }
    
        /// <summary>
        /// Sets indexed property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        /// <param name="index">The index.</param>
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyContractsActiveViewModel_IsKeyboardLastUsed_PropertyInfo : IPropertyInfo
    {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public Type PropertyType
        {
            get
            {
                return typeof(bool);
            }
        }
    
        /// <summary>
        /// Gets a value indicating whether this instance is resolved.
        /// </summary>
        /// <value><c>true</c> if this instance is resolved; otherwise, <c>false</c>.</value>
        public bool IsResolved
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Gets property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj)
        {
            return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)(Sandbox.Game.Screens.ViewModels.MyContractsActiveViewModel)obj).IsKeyboardLastUsed;
        }
    
        /// <summary>
        /// Gets indexed property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="index">The index.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
    
        /// <summary>
        /// Sets the property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public void SetValue(object obj, object value)
        {
        }
    
        /// <summary>
        /// Sets indexed property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        /// <param name="index">The index.</param>
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
}
