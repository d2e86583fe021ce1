using EmptyKeys.UserInterface.Data;
using EmptyKeys.UserInterface.Media;
using Sandbox.Game.Screens.ViewModels;
using System;
using System.CodeDom.Compiler;
using System.Windows.Input;

namespace EmptyKeys.UserInterface.Generated.RespawnScreen_Bindings
{
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyRespawnScreenViewModel_Width_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(float); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyRespawnScreenViewModel)obj).Width;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyRespawnScreenViewModel)obj).Width = (float)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyRespawnScreenViewModel_Height_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(float); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyRespawnScreenViewModel)obj).Height;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyRespawnScreenViewModel)obj).Height = (float)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyRespawnScreenViewModel_BackgroundOverlay_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ColorW); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyRespawnScreenViewModel)obj).BackgroundOverlay;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyRespawnScreenViewModel)obj).BackgroundOverlay = (ColorW)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyRespawnScreenViewModel_CloseScreenCommand_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType { get { return typeof(ICommand); } }
        public bool IsResolved { get { return true; } }

        public object GetValue(object obj)
        {
            return ((MyRespawnScreenViewModel)obj).CloseScreenCommand;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyRespawnScreenViewModel)obj).CloseScreenCommand = (ICommand)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
}
