using EmptyKeys.UserInterface.Data;
using Sandbox.Game.Screens.Models.ServicesTerminal;
using Sandbox.Game.Screens.ViewModels.ServicesTerminal;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace EmptyKeys.UserInterface.Generated.ServicesTerminalView_Bindings
{
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyServicesTerminalViewModel_ExitCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyServicesTerminalViewModel)obj).ExitCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyServicesTerminalViewModel)obj).ExitCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyServicesTerminalViewModel_TabControlLeftHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyServicesTerminalViewModel)obj).TabControlLeftHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyServicesTerminalViewModel)obj).TabControlLeftHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyServicesTerminalViewModel_TabControlRightHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyServicesTerminalViewModel)obj).TabControlRightHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyServicesTerminalViewModel)obj).TabControlRightHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyServicesTerminalViewModel_GridStorageTabsCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyServicesTerminalViewModel)obj).GridStorageTabsCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyServicesTerminalViewModel)obj).GridStorageTabsCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridStorageViewModel_ExitCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyGridStorageViewModel)obj).ExitCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyGridStorageViewModel)obj).ExitCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridStorageViewModel_SearchText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyGridStorageViewModel)obj).SearchText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyGridStorageViewModel)obj).SearchText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridStorageViewModel_ClearSearchCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyGridStorageViewModel)obj).ClearSearchCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyGridStorageViewModel)obj).ClearSearchCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridStorageViewModel_GridStorageTabsCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyGridStorageViewModel)obj).GridStorageTabsCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyGridStorageViewModel)obj).GridStorageTabsCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoredGridsViewModel_PullCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyStoredGridsViewModel)obj).PullCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyStoredGridsViewModel)obj).PullCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoredGridsViewModel_DeleteGridCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyStoredGridsViewModel)obj).DeleteGridCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyStoredGridsViewModel)obj).DeleteGridCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoredGridsViewModel_SwitchShareCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyStoredGridsViewModel)obj).SwitchShareCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyStoredGridsViewModel)obj).SwitchShareCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoredGridsViewModel_PreviousPageCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyStoredGridsViewModel)obj).PreviousPageCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyStoredGridsViewModel)obj).PreviousPageCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyStoredGridsViewModel_NextPageCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyStoredGridsViewModel)obj).NextPageCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyStoredGridsViewModel)obj).NextPageCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyActiveGridsViewModel_DepositCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyActiveGridsViewModel)obj).DepositCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyActiveGridsViewModel)obj).DepositCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyActiveGridsViewModel_PreviousPageCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyActiveGridsViewModel)obj).PreviousPageCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyActiveGridsViewModel)obj).PreviousPageCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyActiveGridsViewModel_NextPageCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyActiveGridsViewModel)obj).NextPageCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyActiveGridsViewModel)obj).NextPageCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridStorageViewModel_FunctionButtonText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyGridStorageViewModel)obj).FunctionButtonText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyGridStorageViewModel)obj).FunctionButtonText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridStorageViewModel_FunctionCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyGridStorageViewModel)obj).FunctionCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyGridStorageViewModel)obj).FunctionCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridStorageViewModel_ButtonXHelp_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyGridStorageViewModel)obj).ButtonXHelp;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyGridStorageViewModel)obj).ButtonXHelp = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridStorageViewModel_ButtonYHelp_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyGridStorageViewModel)obj).ButtonYHelp;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyGridStorageViewModel)obj).ButtonYHelp = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridStorageViewModel_TabsHelp_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyGridStorageViewModel)obj).TabsHelp;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyGridStorageViewModel)obj).TabsHelp = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridStorageViewModel_SwitchShareHelp_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyGridStorageViewModel)obj).SwitchShareHelp;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyGridStorageViewModel)obj).SwitchShareHelp = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridStorageViewModel_PagesHelp_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyGridStorageViewModel)obj).PagesHelp;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyGridStorageViewModel)obj).PagesHelp = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridStorageViewModel_BackHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyGridStorageViewModel)obj).BackHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyGridStorageViewModel)obj).BackHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridStorageViewModel_SelectHelp_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyGridStorageViewModel)obj).SelectHelp;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyGridStorageViewModel)obj).SelectHelp = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyRepairServiceViewModel_GenerateRepairQuote_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyRepairServiceViewModel)obj).GenerateRepairQuote;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyRepairServiceViewModel)obj).GenerateRepairQuote = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyRepairServiceViewModel_AcceptOffer_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyRepairServiceViewModel)obj).AcceptOffer;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyRepairServiceViewModel)obj).AcceptOffer = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyRepairServiceViewModel_RejectOffer_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyRepairServiceViewModel)obj).RejectOffer;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyRepairServiceViewModel)obj).RejectOffer = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyRepairServiceViewModel_GenerateButtonTooltip_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyRepairServiceViewModel)obj).GenerateButtonTooltip;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyRepairServiceViewModel)obj).GenerateButtonTooltip = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyServiceQuoteModel_GridName_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyServiceQuoteModel)obj).GridName;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyServiceQuoteModel)obj).GridName = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyServiceQuoteModel_GridSize_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyServiceQuoteModel)obj).GridSize;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyServiceQuoteModel)obj).GridSize = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyServiceQuoteModel_ReputationBonus_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyServiceQuoteModel)obj).ReputationBonus;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyServiceQuoteModel)obj).ReputationBonus = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyServiceQuoteModel_TotalCost_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyServiceQuoteModel)obj).TotalCost;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyServiceQuoteModel)obj).TotalCost = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyRepairServiceViewModel_AcceptOfferTooltip_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyRepairServiceViewModel)obj).AcceptOfferTooltip;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyRepairServiceViewModel)obj).AcceptOfferTooltip = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyRepairServiceViewModel_RejectOfferTooltip_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyRepairServiceViewModel)obj).RejectOfferTooltip;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyRepairServiceViewModel)obj).RejectOfferTooltip = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyRepairServiceViewModel_GenerateQuoteHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyRepairServiceViewModel)obj).GenerateQuoteHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyRepairServiceViewModel)obj).GenerateQuoteHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyRepairServiceViewModel_QuoteHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyRepairServiceViewModel)obj).QuoteHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyRepairServiceViewModel)obj).QuoteHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyRepairServiceViewModel_BackHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyRepairServiceViewModel)obj).BackHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyRepairServiceViewModel)obj).BackHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyServicesTerminalViewModel_SalvageServiceViewModel_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(MySalvageServiceViewModel); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyServicesTerminalViewModel)obj).SalvageServiceViewModel;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyServicesTerminalViewModel)obj).SalvageServiceViewModel = (MySalvageServiceViewModel)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_IsServiceAvailable_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(bool); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).IsServiceAvailable;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).IsServiceAvailable = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_GenerateQuote_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).GenerateQuote;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).GenerateQuote = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_AcceptOffer_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).AcceptOffer;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).AcceptOffer = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_RejectOffer_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).RejectOffer;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).RejectOffer = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_Grids_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ObservableCollection<MyServiceGridModel>); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).Grids;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).Grids = (ObservableCollection<MyServiceGridModel>)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_SelectedGrid_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(MyServiceGridModel); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).SelectedGrid;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).SelectedGrid = (MyServiceGridModel)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_GenerateButtonTooltip_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).GenerateButtonTooltip;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).GenerateButtonTooltip = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_IsKeyboardLastUsed_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(bool); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).IsKeyboardLastUsed;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).IsKeyboardLastUsed = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_IsGenerateEnabled_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(bool); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).IsGenerateEnabled;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).IsGenerateEnabled = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_ActiveQuote_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(MyServiceQuoteModel); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).ActiveQuote;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).ActiveQuote = (MyServiceQuoteModel)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_IsActiveQuoteVisible_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(bool); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).IsActiveQuoteVisible;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).IsActiveQuoteVisible = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyServiceQuoteModel_InventoryEmpty_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyServiceQuoteModel)obj).InventoryEmpty;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyServiceQuoteModel)obj).InventoryEmpty = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_AcceptOfferTooltip_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).AcceptOfferTooltip;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).AcceptOfferTooltip = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_IsAcceptOfferEnabled_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(bool); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).IsAcceptOfferEnabled;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).IsAcceptOfferEnabled = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_RejectOfferTooltip_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).RejectOfferTooltip;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).RejectOfferTooltip = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_IsRejectOfferEnabled_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(bool); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).IsRejectOfferEnabled;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).IsRejectOfferEnabled = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_IsPCUInfoVisible_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(bool); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).IsPCUInfoVisible;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).IsPCUInfoVisible = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_AvailablePCU_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(int); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).AvailablePCU;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).AvailablePCU = (int)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_MaxPCU_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(int); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).MaxPCU;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).MaxPCU = (int)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_IsUnlimitedPCUVisible_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(bool); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).IsUnlimitedPCUVisible;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).IsUnlimitedPCUVisible = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_IsJoystickLastUsed_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(bool); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).IsJoystickLastUsed;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).IsJoystickLastUsed = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_GenerateQuoteHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).GenerateQuoteHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).GenerateQuoteHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_QuoteHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).QuoteHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).QuoteHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MySalvageServiceViewModel_BackHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MySalvageServiceViewModel)obj).BackHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MySalvageServiceViewModel)obj).BackHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
}
