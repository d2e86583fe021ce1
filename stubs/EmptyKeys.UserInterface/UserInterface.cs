// UI framework stand-in: the dependency objects, elements, bindings and styles the generated views build on.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EmptyKeys.UserInterface.Controls;
using EmptyKeys.UserInterface.Data;
using EmptyKeys.UserInterface.Input;
using EmptyKeys.UserInterface.Media;

namespace EmptyKeys.UserInterface
{
	public enum Orientation { Horizontal, Vertical }
	public enum HorizontalAlignment { Left, Center, Right, Stretch }
	public enum VerticalAlignment { Top, Center, Bottom, Stretch }
	public enum Visibility { Visible, Hidden, Collapsed }
	public enum GridUnitType { Auto, Pixel, Star }

	public partial class DependencyProperty
	{
		public string Name { get; }

		public DependencyProperty(string name)
		{
			Name = name;
		}
	}

	/// <summary>Holds property values and bindings; a bound property reads and writes its source.</summary>
	public partial class DependencyObject
	{
		private readonly Dictionary<DependencyProperty, object> m_values = new Dictionary<DependencyProperty, object>();
		private readonly Dictionary<DependencyProperty, Binding> m_bindings = new Dictionary<DependencyProperty, Binding>();

		public UIElement Parent { get; set; }

		public object GetValue(DependencyProperty property)
		{
			if (m_bindings.TryGetValue(property, out Binding binding) && binding.TryGetValue(BindingSource(property), out object value))
				return value;
			m_values.TryGetValue(property, out object local);
			return local;
		}

		public void SetValue(DependencyProperty property, object value)
		{
			m_values[property] = value;
			if (m_bindings.TryGetValue(property, out Binding binding))
				binding.TrySetValue(BindingSource(property), value);
		}

		protected T Get<T>(DependencyProperty property)
		{
			return GetValue(property) is T value ? value : default(T);
		}

		public void SetBinding(DependencyProperty property, Binding binding)
		{
			m_bindings[property] = binding;
		}

		public void SetResourceReference(DependencyProperty property, object resourceKey)
		{
			m_values[property] = new ResourceReferenceExpression(resourceKey);
		}

		/// <summary>The data context a binding reads: its own source, else the element's (the parent's for DataContext itself).</summary>
		private object BindingSource(DependencyProperty property)
		{
			UIElement owner = property == UIElement.DataContextProperty ? Parent : (this as UIElement ?? Parent);
			return owner?.DataContext;
		}
	}

	public partial class UIElement : DependencyObject
	{
		public static readonly DependencyProperty DataContextProperty = new DependencyProperty("DataContext");
		public static readonly DependencyProperty VisibilityProperty = new DependencyProperty("Visibility");
		public static readonly DependencyProperty IsEnabledProperty = new DependencyProperty("IsEnabled");
		public static readonly DependencyProperty WidthProperty = new DependencyProperty("Width");
		public static readonly DependencyProperty HeightProperty = new DependencyProperty("Height");
		public static readonly DependencyProperty MaxWidthProperty = new DependencyProperty("MaxWidth");
		public static readonly DependencyProperty MinHeightProperty = new DependencyProperty("MinHeight");
		public static readonly DependencyProperty IsFocusedProperty = new DependencyProperty("IsFocused");
		public static readonly DependencyProperty IsMouseOverProperty = new DependencyProperty("IsMouseOver");
		public static readonly DependencyProperty ToolTipProperty = new DependencyProperty("ToolTip");

		public object DataContext
		{
			get { return GetValue(DataContextProperty) ?? Parent?.DataContext; }
			set { SetValue(DataContextProperty, value); }
		}

		public string Name { get; set; }
		public float Width { get; set; }
		public float Height { get; set; }
		public float MaxWidth { get; set; }
		public Thickness Margin { get; set; }
		public HorizontalAlignment HorizontalAlignment { get; set; }
		public VerticalAlignment VerticalAlignment { get; set; }
		public Visibility Visibility { get; set; }
		public bool IsEnabled { get; set; } = true;
		public bool IsHitTestVisible { get; set; } = true;
		public bool IsTabStop { get; set; } = true;
		public int TabIndex { get; set; }
		public object ToolTip { get; set; }
		public Style Style { get; set; }
		public ResourceDictionary Resources { get; } = new ResourceDictionary();
		public List<InputBinding> InputBindings { get; } = new List<InputBinding>();
	}

	public partial struct Thickness
	{
		public float Left, Top, Right, Bottom;

		public Thickness(float left, float top, float right, float bottom)
		{
			Left = left; Top = top; Right = right; Bottom = bottom;
		}
	}

	public partial struct GridLength
	{
		public float Value { get; }
		public GridUnitType GridUnitType { get; }

		public GridLength(float value, GridUnitType type = GridUnitType.Pixel)
		{
			Value = value; GridUnitType = type;
		}
	}

	public partial class ResourceDictionary : Dictionary<object, object>
	{
		public List<ResourceDictionary> MergedDictionaries { get; } = new List<ResourceDictionary>();
	}

	public static partial class DragDrop
	{
		public static void SetIsDropTarget(UIElement element, bool value) { }
	}

	public partial class ResourceReferenceExpression
	{
		public object ResourceKey { get; }

		public ResourceReferenceExpression(object resourceKey)
		{
			ResourceKey = resourceKey;
		}
	}

	public partial class Setter
	{
		public DependencyProperty Property { get; set; }
		public object Value { get; set; }

		public Setter(DependencyProperty property, object value)
		{
			Property = property; Value = value;
		}
	}

	public partial class Trigger
	{
		public DependencyProperty Property { get; set; }
		public object Value { get; set; }
		public List<Setter> Setters { get; } = new List<Setter>();
	}

	public partial class Style
	{
		public Type TargetType { get; set; }
		public List<Setter> Setters { get; } = new List<Setter>();
		public List<Trigger> Triggers { get; } = new List<Trigger>();

		public Style() { }

		public Style(Type targetType)
		{
			TargetType = targetType;
		}
	}

	/// <summary>The generated method that builds an element per item.</summary>
	public partial class DataTemplate
	{
		public DataTemplate(Func<UIElement, UIElement> create)
		{
			Create = create;
		}

		public Func<UIElement, UIElement> Create { get; }
	}
}

namespace EmptyKeys.UserInterface.Themes
{
	public static partial class RootStyle
	{
		public static Style CreateRootStyle()
		{
			return new Style(typeof(UIRoot));
		}
	}
}
