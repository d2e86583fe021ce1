namespace EmptyKeys.UserInterface.Generated.DataTemplates_Bindings
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyInventoryItemModel_Icon_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {

        public System.Type PropertyType
        {
            get
            {
                return typeof(EmptyKeys.UserInterface.Media.Imaging.BitmapImage);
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
            return ((Sandbox.Game.Screens.Models.MyInventoryItemModel)obj).Icon;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.Models.MyInventoryItemModel)obj).Icon = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyDeploymentStatePanelModel_AutoDeployControlEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {

        public System.Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyDeploymentStatePanelModel)obj).AutoDeployControlEnabled;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyDeploymentStatePanelModel)obj).AutoDeployControlEnabled = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyDeploymentStatePanelModel_AutoDeployState_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {

        public System.Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyDeploymentStatePanelModel)obj).AutoDeployState;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyDeploymentStatePanelModel)obj).AutoDeployState = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridEnrouteViewModel_CancellationEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {

        public System.Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridOrderControlsBase)((Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridEnrouteViewModel)obj)).CancellationEnabled;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridOrderControlsBase)((Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridEnrouteViewModel)obj)).CancellationEnabled = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridEnrouteViewModel_ExpediteEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {

        public System.Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridEnrouteViewModel)obj).ExpediteEnabled;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridEnrouteViewModel)obj).ExpediteEnabled = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyGridReadyToDeployViewModel_CancellationEnabled_PropertyInfo : EmptyKeys.UserInterface.Data.IPropertyInfo
    {

        public System.Type PropertyType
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
            return ((Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridOrderControlsBase)((Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridReadyToDeployViewModel)obj)).CancellationEnabled;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridOrderControlsBase)((Sandbox.Game.Screens.ViewModels.ServicesTerminal.MyGridReadyToDeployViewModel)obj)).CancellationEnabled = (bool)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }
}
