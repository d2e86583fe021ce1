using System;
using System.CodeDom.Compiler;

using EmptyKeys.UserInterface.Data;
using EmptyKeys.UserInterface.Media;
using Sandbox.Game.Screens.ViewModels;
namespace EmptyKeys.UserInterface.Generated.PlantManagementView_Bindings
{
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_MaxWidth_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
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
			return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)((Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel)(obj))).MaxWidth;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)((Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel)(obj))).MaxWidth = (float)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyPlantManagementViewModel_BackgroundOverlay_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(EmptyKeys.UserInterface.Media.ColorW);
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
			return ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)((Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel)(obj))).BackgroundOverlay;
        }
        public object GetValue(object obj, object[] index)
        {
            return null;
        }
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.MyViewModelBase)((Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel)(obj))).BackgroundOverlay = (EmptyKeys.UserInterface.Media.ColorW)value;
        }
        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
}
