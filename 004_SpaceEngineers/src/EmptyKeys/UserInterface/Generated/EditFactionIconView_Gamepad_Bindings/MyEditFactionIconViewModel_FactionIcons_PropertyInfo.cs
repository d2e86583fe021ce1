using System.Collections.ObjectModel;
using EmptyKeys.UserInterface.Data;
using Sandbox.Game.Screens.Models;
using Sandbox.Game.Screens.ViewModels;

namespace EmptyKeys.UserInterface.Generated.EditFactionIconView_Gamepad_Bindings
{
    /// <summary>
    /// Generated property info helper class usable by WPF DataBinding calls. =&gt; MyEditFactionIconViewModel.FactionIcons
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class MyEditFactionIconViewModel_FactionIcons_PropertyInfo : IPropertyInfo
    {
        /// <summary>
        /// Gets the type of this property.
        /// </summary>
        public System.Type PropertyType { get { return typeof(ObservableCollection<MyFactionIconModel>); } }
        /// <summary>
        /// Gets a value indicating whether the source for this property is resolved.
        /// </summary>
        public bool IsResolved { get { return true; } }

        /// <summary>
        /// Get property value.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public object GetValue(object obj)
        {
            return ((MyEditFactionIconViewModel)obj).FactionIcons;
        }

        /// <summary>
        /// Gets the value at the specified index.
        /// </summary>
        /// <param name="obj">The object to set value on.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public object GetValue(object obj, object[] index)
        {
            return ((MyEditFactionIconViewModel)obj).FactionIcons[(int)index[0]];
        }

        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="obj">The object to set value on.</param>
        /// <param name="value">The value.</param>
        public void SetValue(object obj, object value)
        {
            ((MyEditFactionIconViewModel)obj).FactionIcons = (ObservableCollection<MyFactionIconModel>)value;
        }

        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="obj">The object to set value on.</param>
        /// <param name="index">The index.</param>
        /// <param name="value">The value.</param>
        public void SetValue(object obj, object value, object[] index)
        {
            ((MyEditFactionIconViewModel)obj).FactionIcons[(int)index[0]] = (MyFactionIconModel)value;
        }
    }
}
