using EmptyKeys.UserInterface;
using EmptyKeys.UserInterface.Controls;
using EmptyKeys.UserInterface.Generated;
using EmptyKeys.UserInterface.Media;
using EmptyKeys.UserInterface.Media.Animation;
using Sandbox.Game.Screens.UI.Views;
using Sandbox.Game.Screens.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using EmptyKeys.UserInterface.Media.Imaging;
using Sandbox.Game.Screens.Models;
using EmptyKeys.UserInterface.Charts;
using EmptyKeys.UserInterface.Data;


namespace EmptyKeys.UserInterface.Generated.WorkshopBrowserView_Bindings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyWorkshopItemModel_Rating_PropertyInfo : IPropertyInfo
    {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public Type PropertyType
        {
            get
            {
                return typeof(System.Collections.Generic.List<EmptyKeys.UserInterface.Media.Imaging.BitmapImage>);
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
            return ((Sandbox.Game.Screens.Models.MyWorkshopItemModel)obj).Rating;
        }
    
        /// <summary>
        /// Gets indexed property value from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="index">The index.</param>
        /// <returns>The value.</returns>
        public object GetValue(object obj, object[] index)
        {
            return ((Sandbox.Game.Screens.Models.MyWorkshopItemModel)obj).Rating[(int)index[0]];
        }
    
        /// <summary>
        /// Sets the property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public void SetValue(object obj, object value)
        {
            ((Sandbox.Game.Screens.Models.MyWorkshopItemModel)obj).Rating = (System.Collections.Generic.List<EmptyKeys.UserInterface.Media.Imaging.BitmapImage>)value;
        }
    
        /// <summary>
        /// Sets indexed property value on specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        /// <param name="index">The index.</param>
        public void SetValue(object obj, object value, object[] index)
        {
            ((Sandbox.Game.Screens.Models.MyWorkshopItemModel)obj).Rating[(int)index[0]] = (EmptyKeys.UserInterface.Media.Imaging.BitmapImage)value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyWorkshopItemModel_NumSubscriptions_PropertyInfo : IPropertyInfo
    {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public Type PropertyType
        {
            get
            {
                return typeof(ulong);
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
            return ((Sandbox.Game.Screens.Models.MyWorkshopItemModel)obj).NumSubscriptions;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyWorkshopItemModel_TimeCreated_PropertyInfo : IPropertyInfo
    {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public Type PropertyType
        {
            get
            {
                return typeof(System.DateTime);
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
            return ((Sandbox.Game.Screens.Models.MyWorkshopItemModel)obj).TimeCreated;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public partial class MyWorkshopBrowserViewModel_IsStorageLimitVisible_PropertyInfo : IPropertyInfo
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
            return ((Sandbox.Game.Screens.ViewModels.MyWorkshopBrowserViewModel)obj).IsStorageLimitVisible;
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
            ((Sandbox.Game.Screens.ViewModels.MyWorkshopBrowserViewModel)obj).IsStorageLimitVisible = (bool)value;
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
    public partial class MyWorkshopBrowserViewModel_IsPagingInfoVisible_PropertyInfo : IPropertyInfo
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
            return ((Sandbox.Game.Screens.ViewModels.MyWorkshopBrowserViewModel)obj).IsPagingInfoVisible;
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
            ((Sandbox.Game.Screens.ViewModels.MyWorkshopBrowserViewModel)obj).IsPagingInfoVisible = (bool)value;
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
    public partial class MyWorkshopBrowserViewModel_TotalPages_PropertyInfo : IPropertyInfo
    {
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public Type PropertyType
        {
            get
            {
                return typeof(uint);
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
            return ((Sandbox.Game.Screens.ViewModels.MyWorkshopBrowserViewModel)obj).TotalPages;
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
            ((Sandbox.Game.Screens.ViewModels.MyWorkshopBrowserViewModel)obj).TotalPages = (uint)value;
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
