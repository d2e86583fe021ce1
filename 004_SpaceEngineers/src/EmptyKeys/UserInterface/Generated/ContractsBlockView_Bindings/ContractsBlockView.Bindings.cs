using EmptyKeys.UserInterface;
using EmptyKeys.UserInterface.Data;
using EmptyKeys.UserInterface.Generated;
using EmptyKeys.UserInterface.Media;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.Screens.Models;
using Sandbox.Game.Screens.ViewModels;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Linq;

namespace EmptyKeys.UserInterface.Generated.ContractsBlockView_Bindings
{
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractsBlockViewModel_MaxWidth_PropertyInfo : IPropertyInfo
    {
        #region IPropertyInfo
        public Type PropertyType
        {
            get { return typeof(float); } 
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public Object GetValue(Object obj)
        {
            // Binding Path : MaxWidth
            return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj))).MaxWidth;
        }

        public Object GetValue(Object obj, Object[] index)
        {
            return null;
        }

        public void SetValue(Object obj, Object value)
        {
            // Binding Path : MaxWidth
            ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj))).MaxWidth = (System.Single)value;
        }

        public void SetValue(Object obj, Object value, Object[] index)
        {
        }
        #endregion IPropertyInfo
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractsBlockViewModel_BackgroundOverlay_PropertyInfo : IPropertyInfo
    {
        #region IPropertyInfo
        public Type PropertyType
        {
            get { return typeof(EmptyKeys.UserInterface.Media.ColorW); } 
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public Object GetValue(Object obj)
        {
            // Binding Path : BackgroundOverlay
            return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj))).BackgroundOverlay;
        }

        public Object GetValue(Object obj, Object[] index)
        {
            return null;
        }

        public void SetValue(Object obj, Object value)
        {
            // Binding Path : BackgroundOverlay
            ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj))).BackgroundOverlay = (EmptyKeys.UserInterface.Media.ColorW)value;
        }

        public void SetValue(Object obj, Object value, Object[] index)
        {
        }
        #endregion IPropertyInfo
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractsBlockViewModel_ShowNextUpdateTimer_PropertyInfo : IPropertyInfo
    {
        #region IPropertyInfo
        public Type PropertyType
        {
            get { return typeof(bool); } 
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public Object GetValue(Object obj)
        {
            // Binding Path : ShowNextUpdateTimer
            return ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).ShowNextUpdateTimer;
        }

        public Object GetValue(Object obj, Object[] index)
        {
            return null;
        }

        public void SetValue(Object obj, Object value)
        {
            // Binding Path : ShowNextUpdateTimer
            ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).ShowNextUpdateTimer = (System.Boolean)value;
        }

        public void SetValue(Object obj, Object value, Object[] index)
        {
        }
        #endregion IPropertyInfo
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractsBlockViewModel_FilterTargets_PropertyInfo : IPropertyInfo
    {
        #region IPropertyInfo
        public Type PropertyType
        {
            get { return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyContractTypeFilterItemModel>); } 
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public Object GetValue(Object obj)
        {
            // Binding Path : FilterTargets
            return ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).FilterTargets;
        }

        public Object GetValue(Object obj, Object[] index)
        {
            // Binding Path : FilterTargets
            return ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).FilterTargets[(System.Int32)index[0]];
        }

        public void SetValue(Object obj, Object value)
        {
            // Binding Path : FilterTargets
            ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).FilterTargets = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyContractTypeFilterItemModel>)value;
        }

        public void SetValue(Object obj, Object value, Object[] index)
        {
            // Binding Path : FilterTargets
            ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).FilterTargets[(System.Int32)index[0]] = (Sandbox.Game.Screens.Models.MyContractTypeFilterItemModel)value;
        }
        #endregion IPropertyInfo
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractsBlockViewModel_FilterTargetIndex_PropertyInfo : IPropertyInfo
    {
        #region IPropertyInfo
        public Type PropertyType
        {
            get { return typeof(int); } 
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public Object GetValue(Object obj)
        {
            // Binding Path : FilterTargetIndex
            return ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).FilterTargetIndex;
        }

        public Object GetValue(Object obj, Object[] index)
        {
            return null;
        }

        public void SetValue(Object obj, Object value)
        {
            // Binding Path : FilterTargetIndex
            ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).FilterTargetIndex = (System.Int32)value;
        }

        public void SetValue(Object obj, Object value, Object[] index)
        {
        }
        #endregion IPropertyInfo
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractsBlockViewModel_AvailableContracts_PropertyInfo : IPropertyInfo
    {
        #region IPropertyInfo
        public Type PropertyType
        {
            get { return typeof(System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyContractModel>); } 
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public Object GetValue(Object obj)
        {
            // Binding Path : AvailableContracts
            return ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).AvailableContracts;
        }

        public Object GetValue(Object obj, Object[] index)
        {
            // Binding Path : AvailableContracts
            return ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).AvailableContracts[(System.Int32)index[0]];
        }

        public void SetValue(Object obj, Object value)
        {
            // Binding Path : AvailableContracts
            ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).AvailableContracts = (System.Collections.ObjectModel.ObservableCollection<Sandbox.Game.Screens.Models.MyContractModel>)value;
        }

        public void SetValue(Object obj, Object value, Object[] index)
        {
            // Binding Path : AvailableContracts
            ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).AvailableContracts[(System.Int32)index[0]] = (Sandbox.Game.Screens.Models.MyContractModel)value;
        }
        #endregion IPropertyInfo
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractsBlockViewModel_SelectedAvailableContract_PropertyInfo : IPropertyInfo
    {
        #region IPropertyInfo
        public Type PropertyType
        {
            get { return typeof(Sandbox.Game.Screens.Models.MyContractModel); } 
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public Object GetValue(Object obj)
        {
            // Binding Path : SelectedAvailableContract
            return ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).SelectedAvailableContract;
        }

        public Object GetValue(Object obj, Object[] index)
        {
            return null;
        }

        public void SetValue(Object obj, Object value)
        {
            // Binding Path : SelectedAvailableContract
            ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).SelectedAvailableContract = (Sandbox.Game.Screens.Models.MyContractModel)value;
        }

        public void SetValue(Object obj, Object value, Object[] index)
        {
        }
        #endregion IPropertyInfo
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractsBlockViewModel_IsAcceptEnabled_PropertyInfo : IPropertyInfo
    {
        #region IPropertyInfo
        public Type PropertyType
        {
            get { return typeof(bool); } 
        }

        public bool IsResolved
        {
            get { return true; }
        }

        public Object GetValue(Object obj)
        {
            // Binding Path : IsAcceptEnabled
            return ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).IsAcceptEnabled;
        }

        public Object GetValue(Object obj, Object[] index)
        {
            return null;
        }

        public void SetValue(Object obj, Object value)
        {
            // Binding Path : IsAcceptEnabled
            ((Sandbox.Game.Screens.ViewModels.MyContractsBlockViewModel)(obj)).IsAcceptEnabled = (System.Boolean)value;
        }

        public void SetValue(Object obj, Object value, Object[] index)
        {
        }
        #endregion IPropertyInfo
    }
}
