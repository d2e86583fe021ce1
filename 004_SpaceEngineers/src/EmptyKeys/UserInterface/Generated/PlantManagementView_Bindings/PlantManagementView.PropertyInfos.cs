using EmptyKeys.UserInterface.Data;
using Sandbox.Game.Screens.ViewModels;
using System;
using System.CodeDom.Compiler;
using System.Windows.Input;

namespace EmptyKeys.UserInterface.Generated.PlantManagementView_Bindings
{
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_ExitCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyPlantManagementViewModel)obj).ExitCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyPlantManagementViewModel)obj).ExitCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_PlantCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyPlantManagementViewModel)obj).PlantCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyPlantManagementViewModel)obj).PlantCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_RefreshCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyPlantManagementViewModel)obj).RefreshCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyPlantManagementViewModel)obj).RefreshCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_CurrentInventoryVolume_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyPlantManagementViewModel)obj).CurrentInventoryVolume;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyPlantManagementViewModel)obj).CurrentInventoryVolume = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_MaxInventoryVolume_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyPlantManagementViewModel)obj).MaxInventoryVolume;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyPlantManagementViewModel)obj).MaxInventoryVolume = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_CropInfoBody_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyPlantManagementViewModel)obj).CropInfoBody;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyPlantManagementViewModel)obj).CropInfoBody = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_CauseOfDeathText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyPlantManagementViewModel)obj).CauseOfDeathText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyPlantManagementViewModel)obj).CauseOfDeathText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_HarvestCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyPlantManagementViewModel)obj).HarvestCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyPlantManagementViewModel)obj).HarvestCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_PlantHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyPlantManagementViewModel)obj).PlantHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyPlantManagementViewModel)obj).PlantHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_HarvestHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyPlantManagementViewModel)obj).HarvestHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyPlantManagementViewModel)obj).HarvestHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_RefreshHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyPlantManagementViewModel)obj).RefreshHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyPlantManagementViewModel)obj).RefreshHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_SelectItemHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyPlantManagementViewModel)obj).SelectItemHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyPlantManagementViewModel)obj).SelectItemHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_BackHelpText_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(string); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyPlantManagementViewModel)obj).BackHelpText;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyPlantManagementViewModel)obj).BackHelpText = (string)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
}
