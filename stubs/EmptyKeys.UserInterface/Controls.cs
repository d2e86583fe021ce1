// UI framework stand-in: the controls the generated views create; children and content know their parent, so data contexts inherit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EmptyKeys.UserInterface.Data;
using EmptyKeys.UserInterface.Input;
using EmptyKeys.UserInterface.Media;
using EmptyKeys.UserInterface.Media.Imaging;

namespace EmptyKeys.UserInterface.Controls
{
	public enum SelectionMode { Single }
	public enum DataGridLengthUnitType { Auto, Pixel, Star }
	public enum DataGridSelectionMode { Single }

	/// <summary>Children of a panel; each added element gets the panel as parent.</summary>
	public partial class UIElementCollection : Collection<UIElement>
	{
		private readonly UIElement m_owner;

		public UIElementCollection(UIElement owner)
		{
			m_owner = owner;
		}

		protected override void InsertItem(int index, UIElement item)
		{
			item.Parent = m_owner;
			base.InsertItem(index, item);
		}
	}

	public partial class Control : UIElement
	{
		public static readonly DependencyProperty BackgroundProperty = new DependencyProperty("Background");
		public static readonly DependencyProperty ForegroundProperty = new DependencyProperty("Foreground");
		public static readonly DependencyProperty BorderBrushProperty = new DependencyProperty("BorderBrush");
		public static readonly DependencyProperty BorderThicknessProperty = new DependencyProperty("BorderThickness");

		public Brush Background { get; set; }
		public Brush Foreground { get; set; }
		public Brush BorderBrush { get; set; }
		public Thickness BorderThickness { get; set; }
		public FontFamily FontFamily { get; set; }
		public float FontSize { get; set; }
		public HorizontalAlignment HorizontalContentAlignment { get; set; }
		public VerticalAlignment VerticalContentAlignment { get; set; }
		public bool SnapsToDevicePixels { get; set; }
	}

	public partial class ContentControl : Control
	{
		public static readonly DependencyProperty ContentProperty = new DependencyProperty("Content");
		public static readonly DependencyProperty TemplateProperty = new DependencyProperty("Template");

		public object Content
		{
			get { return GetValue(ContentProperty); }
			set { SetValue(ContentProperty, value); if (value is UIElement element) element.Parent = this; }
		}
	}

	public partial class HeaderedContentControl : ContentControl
	{
		public static readonly DependencyProperty HeaderProperty = new DependencyProperty("Header");

		public object Header { get; set; }
	}

	public partial class ContentPresenter : ContentControl
	{
	}

	public partial class UIRoot : ContentControl
	{
		public UIRoot() { }

		public UIRoot(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public ColorW MessageBoxOverlay { get; set; }
	}

	public partial class Panel : Control
	{
		public Panel()
		{
			Children = new UIElementCollection(this);
		}

		public UIElementCollection Children { get; }
		public bool IsItemsHost { get; set; }
	}

	public partial class RowDefinition
	{
		public GridLength Height { get; set; } = new GridLength(1, GridUnitType.Star);
	}

	public partial class ColumnDefinition
	{
		public GridLength Width { get; set; } = new GridLength(1, GridUnitType.Star);
	}

	public partial class Grid : Panel
	{
		private static readonly DependencyProperty RowProperty = new DependencyProperty("Row");
		private static readonly DependencyProperty ColumnProperty = new DependencyProperty("Column");
		private static readonly DependencyProperty ColumnSpanProperty = new DependencyProperty("ColumnSpan");

		public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
		public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();

		public static void SetRow(UIElement element, int row) { element.SetValue(RowProperty, row); }
		public static void SetColumn(UIElement element, int column) { element.SetValue(ColumnProperty, column); }
		public static void SetColumnSpan(UIElement element, int span) { element.SetValue(ColumnSpanProperty, span); }
	}

	public partial class StackPanel : Panel
	{
		public Orientation Orientation { get; set; }
	}

	public partial class WrapPanel : Panel
	{
		public float ItemWidth { get; set; }
		public float ItemHeight { get; set; }
	}

	public partial class UniformGrid : Panel
	{
		public int Columns { get; set; }
	}

	public partial class Border : Control
	{
		private UIElement m_child;

		public UIElement Child
		{
			get { return m_child; }
			set { m_child = value; if (value != null) value.Parent = this; }
		}
	}

	public partial class TextBlock : Control
	{
		public static readonly DependencyProperty TextProperty = new DependencyProperty("Text");

		public string Text
		{
			get { return Get<string>(TextProperty); }
			set { SetValue(TextProperty, value); }
		}
	}

	public partial class TextBox : Control
	{
		public static readonly DependencyProperty TextProperty = new DependencyProperty("Text");
	}

	public partial class Image : UIElement
	{
		public static readonly DependencyProperty SourceProperty = new DependencyProperty("Source");

		public BitmapImage Source { get; set; }
		public Stretch Stretch { get; set; }
	}

	public partial class Button : Primitives.ButtonBase
	{
	}

	public partial class ImageButton : Button
	{
		public BitmapImage ImageNormal { get; set; }
		public BitmapImage ImageHover { get; set; }
		public BitmapImage ImagePressed { get; set; }
		public BitmapImage ImageDisabled { get; set; }
		public Stretch ImageStretch { get; set; }
	}

	public partial class CheckBox : Primitives.ToggleButton
	{
	}

	public partial class ScrollViewer : ContentControl
	{
	}

	/// <summary>Items of an items control; element items get the control as parent.</summary>
	public partial class ItemsControl : Control
	{
		public static readonly DependencyProperty ItemsSourceProperty = new DependencyProperty("ItemsSource");

		public IEnumerable ItemsSource
		{
			get { return Get<IEnumerable>(ItemsSourceProperty); }
			set
			{
				SetValue(ItemsSourceProperty, value);
				foreach (object item in value)
				{
					if (item is UIElement element)
						element.Parent = this;
				}
			}
		}

		public DataTemplate ItemTemplate { get; set; }
	}

	public partial class ListBox : Primitives.Selector
	{
		public SelectionMode SelectionMode { get; set; }
	}

	public partial class ListBoxItem : ContentControl
	{
		public static readonly DependencyProperty IsSelectedProperty = new DependencyProperty("IsSelected");
	}

	public partial class ComboBox : Primitives.Selector
	{
		public float MaxDropDownHeight { get; set; }
	}

	public partial class ComboBoxItem : ListBoxItem
	{
	}

	public partial class TabControl : Primitives.Selector
	{
	}

	public partial class TabItem : HeaderedContentControl
	{
	}

	public partial class ControlTemplate
	{
		public ControlTemplate(Type targetType, Func<UIElement, UIElement> create)
		{
			TargetType = targetType;
			Create = create;
		}

		public Type TargetType { get; }
		public Func<UIElement, UIElement> Create { get; }
		public List<Trigger> Triggers { get; } = new List<Trigger>();
	}

	public partial class DataGrid : Primitives.Selector
	{
		public static readonly DependencyProperty SortingCommandProperty = new DependencyProperty("SortingCommand");

		public bool AutoGenerateColumns { get; set; } = true;
		public DataGridSelectionMode SelectionMode { get; set; }
		public List<DataGridColumn> Columns { get; } = new List<DataGridColumn>();
	}

	public partial class DataGridColumn
	{
		public object Header { get; set; }
		public DataGridLength Width { get; set; }
		public string SortMemberPath { get; set; }
	}

	public partial class DataGridTemplateColumn : DataGridColumn
	{
		public DataTemplate CellTemplate { get; set; }
	}

	public partial struct DataGridLength
	{
		public float Value { get; }
		public DataGridLengthUnitType UnitType { get; }

		public DataGridLength(float value, DataGridLengthUnitType unitType = DataGridLengthUnitType.Pixel)
		{
			Value = value;
			UnitType = unitType;
		}

		public static implicit operator DataGridLength(float value)
		{
			return new DataGridLength(value);
		}
	}
}

namespace EmptyKeys.UserInterface.Controls.Primitives
{
	public partial class Selector : ItemsControl
	{
		public static readonly DependencyProperty SelectedIndexProperty = new DependencyProperty("SelectedIndex");
		public static readonly DependencyProperty SelectedItemProperty = new DependencyProperty("SelectedItem");

		public object SelectedItem
		{
			get { return GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}
	}

	public partial class ButtonBase : ContentControl
	{
		public static readonly DependencyProperty CommandProperty = new DependencyProperty("Command");
		public static readonly DependencyProperty CommandParameterProperty = new DependencyProperty("CommandParameter");

		public object CommandParameter { get; set; }
	}

	public partial class ToggleButton : ButtonBase
	{
		public static readonly DependencyProperty IsCheckedProperty = new DependencyProperty("IsChecked");
	}
}
