using EmptyKeys.UserInterface.Data;
using Sandbox.Game.Screens.ViewModels;
using System;
using System.CodeDom.Compiler;
using System.Windows.Input;

namespace EmptyKeys.UserInterface.Generated.TradeLedgerView_Bindings
{
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyTradeLedgerViewModel_ExitCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyTradeLedgerViewModel)obj).ExitCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyTradeLedgerViewModel)obj).ExitCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyTradeLedgerViewModel_TabControlLeftHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyTradeLedgerViewModel)obj).TabControlLeftHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyTradeLedgerViewModel)obj).TabControlLeftHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyTradeLedgerViewModel_TabControlRightHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyTradeLedgerViewModel)obj).TabControlRightHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyTradeLedgerViewModel)obj).TabControlRightHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractsActiveViewModel_AbandonCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyContractsActiveViewModel)obj).AbandonCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractsActiveViewModel)obj).AbandonCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractsActiveViewModel_RefreshActiveCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyContractsActiveViewModel)obj).RefreshActiveCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractsActiveViewModel)obj).RefreshActiveCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractsActiveViewModel_SelectedActiveContractIndex_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(int); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyContractsActiveViewModel)obj).SelectedActiveContractIndex;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractsActiveViewModel)obj).SelectedActiveContractIndex = (int)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractsActiveViewModel_AbandonHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyContractsActiveViewModel)obj).AbandonHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractsActiveViewModel)obj).AbandonHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractsActiveViewModel_RefreshHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyContractsActiveViewModel)obj).RefreshHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractsActiveViewModel)obj).RefreshHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractsActiveViewModel_BackHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyContractsActiveViewModel)obj).BackHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractsActiveViewModel)obj).BackHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SearchCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).SearchCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).SearchCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SwitchSortCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).SwitchSortCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).SwitchSortCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_ExitCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).ExitCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).ExitCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SearchText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).SearchText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).SearchText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_ClearSearchText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).ClearSearchText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).ClearSearchText = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_ResetCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).ResetCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).ResetCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_CreateGPSMarkerCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).CreateGPSMarkerCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).CreateGPSMarkerCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_CopyToClipboardCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).CopyToClipboardCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).CopyToClipboardCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_ListedItem_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).ListedItem;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).ListedItem = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_NextUpdateTimer_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).NextUpdateTimer;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).NextUpdateTimer = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SortResultCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).SortResultCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).SortResultCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsKeyboardLastUsed_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(bool); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).IsKeyboardLastUsed;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).IsKeyboardLastUsed = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsItemSelected_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(bool); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).IsItemSelected;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).IsItemSelected = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsJoystickLastUsed_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(bool); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).IsJoystickLastUsed;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).IsJoystickLastUsed = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_IsSearchHelpVisible_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(bool); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).IsSearchHelpVisible;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).IsSearchHelpVisible = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SearchHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).SearchHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).SearchHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_CopyToClipboardHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).CopyToClipboardHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).CopyToClipboardHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_CreateGpsMarkerHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).CreateGpsMarkerHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).CreateGpsMarkerHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_SortModeText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).SortModeText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).SortModeText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyMarketWatchViewModel_BackHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyMarketWatchViewModel)obj).BackHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyMarketWatchViewModel)obj).BackHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyTradeLedgerViewModel_SelectedTabIndex_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(int); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyTradeLedgerViewModel)obj).SelectedTabIndex;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyTradeLedgerViewModel)obj).SelectedTabIndex = (int)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
}
