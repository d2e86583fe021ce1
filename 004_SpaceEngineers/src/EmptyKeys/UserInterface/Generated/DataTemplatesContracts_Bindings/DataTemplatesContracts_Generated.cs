using System;
using System.Collections.ObjectModel;
using System.CodeDom.Compiler;
using EmptyKeys.UserInterface;
using EmptyKeys.UserInterface.Controls;
using EmptyKeys.UserInterface.Data;
using EmptyKeys.UserInterface.Input;
using EmptyKeys.UserInterface.Media;
using EmptyKeys.UserInterface.Media.Imaging;
using System.Runtime.CompilerServices;
using Sandbox.Game.Screens.Models;

namespace EmptyKeys.UserInterface.Generated.DataTemplatesContracts_Bindings
{
    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelCustom_Conditions_PropertyInfo : IPropertyInfo
    {
        public object GetValue(object obj)
        {
            return ((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).Conditions;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((global::Sandbox.Game.Screens.Models.MyContractModelCustom)obj).Conditions = (ObservableCollection<MyContractConditionModel>)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }

        public Type PropertyType
        {
            get
            {
                return typeof(ObservableCollection<MyContractConditionModel>);
            }
        }

        public bool IsResolved
        {
            get
            {
                return true;
            }
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelDeliver_Header_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(BitmapImage);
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
            return ((MyContractModelDeliver)obj).Header;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractModelDeliver)obj).Header = (BitmapImage)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelDeliver_Icon_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(BitmapImage);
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
            return ((MyContractModelDeliver)obj).Icon;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractModelDeliver)obj).Icon = (BitmapImage)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelDeliver_ShowCollateral_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType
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
            return ((MyContractModelDeliver)obj).ShowCollateral;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelDeliver_Conditions_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(ObservableCollection<MyContractConditionModel>);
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
            return ((MyContractModelDeliver)obj).Conditions;
        }

        public object GetValue(object obj, object[] index)
        {
            return ((MyContractModelDeliver)obj).Conditions[((int)(index[0]))];
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractModelDeliver)obj).Conditions = (ObservableCollection<MyContractConditionModel>)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
            ((MyContractModelDeliver)obj).Conditions[((int)(index[0]))] = (MyContractConditionModel)value;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelEscort_Header_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(BitmapImage);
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
            return ((MyContractModelEscort)obj).Header;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractModelEscort)obj).Header = (BitmapImage)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelEscort_Icon_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(BitmapImage);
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
            return ((MyContractModelEscort)obj).Icon;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractModelEscort)obj).Icon = (BitmapImage)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelEscort_RewardReputation_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(int);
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
            return ((MyContractModelEscort)obj).RewardReputation;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractModelEscort)obj).RewardReputation = (int)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelEscort_ShowCollateral_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType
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
            return ((MyContractModelEscort)obj).ShowCollateral;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelEscort_Conditions_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(ObservableCollection<MyContractConditionModel>);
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
            return ((MyContractModelEscort)obj).Conditions;
        }

        public object GetValue(object obj, object[] index)
        {
            return ((MyContractModelEscort)obj).Conditions[((int)(index[0]))];
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractModelEscort)obj).Conditions = (ObservableCollection<MyContractConditionModel>)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
            ((MyContractModelEscort)obj).Conditions[((int)(index[0]))] = (MyContractConditionModel)value;
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelFind_Header_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(BitmapImage);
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
            return ((MyContractModelFind)obj).Header;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractModelFind)obj).Header = (BitmapImage)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

    [GeneratedCode("Empty Keys UI Generator", "3.2.0.0")]
    public class MyContractModelFind_Icon_PropertyInfo : IPropertyInfo
    {
        public Type PropertyType
        {
            get
            {
                return typeof(BitmapImage);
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
            return ((MyContractModelFind)obj).Icon;
        }

        public object GetValue(object obj, object[] index)
        {
            return null;
        }

        public void SetValue(object obj, object value)
        {
            ((MyContractModelFind)obj).Icon = (BitmapImage)value;
        }

        public void SetValue(object obj, object value, object[] index)
        {
        }
    }

}
