/*
 * Static factory methods build the cell contents for four groups of table columns, one method per
 * column. Each takes the parent element, creates a fresh control, sets its layout values and binds
 * what it shows to a property path on the inherited data context. The e_25 group has seven
 * columns: icon, name, block count, PCU, owner, a sharing-mode combo box and a delete button. The
 * e_55 group repeats the first five without the last two. The e_95 and e_141 groups are identical
 * three-column sets: a grid-size icon pair, a name and an owner. The methods share no state, so
 * they can be called in any order and any number of times.
 */
namespace EmptyKeys.UserInterface.Generated {
    using EmptyKeys.UserInterface;
    using EmptyKeys.UserInterface.Controls;
    using EmptyKeys.UserInterface.Controls.Primitives;
    using EmptyKeys.UserInterface.Input;
    using EmptyKeys.UserInterface.Media;
    using EmptyKeys.UserInterface.Media.Effects;
    using EmptyKeys.UserInterface.Media.Animation;
    using EmptyKeys.UserInterface.Media.Imaging;
    using EmptyKeys.UserInterface.Renderers;
    using EmptyKeys.UserInterface.Data;
    using EmptyKeys.UserInterface.Shapes;
    
    public partial class ServicesTerminalView : UIRoot {
        /// <summary>
        /// Icon column of the seven-column group. The width is fixed at 32 and the height is left
        /// free. Uniform stretch scales the bound "Icon" image to fit that width while keeping its
        /// aspect ratio. Parent is assigned before the binding, so the binding can resolve against
        /// the data context the element gets through its parent.
        /// </summary>
        private static UIElement e_25_Col0_ct_dtMethod(UIElement parent) {
            Image _Result = new Image() {
                Parent = parent,
                Name = "e_26",
                Width = 32,
                Margin = new Thickness(5, 5, 5, 5),
                Stretch = Stretch.Uniform,
            };
            Binding _Binding0 = new Binding("Icon");
            _Result.SetBinding(Image.SourceProperty, _Binding0);
            return _Result;
        }
        
        /// <summary>
        /// Name column. The text is left-aligned and vertically centred, so it lines up with the
        /// 32-wide icon beside it. The text comes only from the binding, and nothing is assigned
        /// directly.
        /// </summary>
        private static UIElement e_25_Col1_ct_dtMethod(UIElement parent) {
            TextBlock _Result = new TextBlock();
            _Result.Parent = parent;
            _Result.Name = "e_28";
            _Result.Margin = new Thickness(2, 2, 2, 2);
            _Result.HorizontalAlignment = HorizontalAlignment.Left;
            _Result.VerticalAlignment = VerticalAlignment.Center;
            Binding _Binding0 = new Binding("Name");
            _Result.SetBinding(TextBlock.TextProperty, _Binding0);
            return _Result;
        }
        
        /// <summary>
        /// Shows the bound "Blocks" value through the Text property. The layout is the same as the
        /// name column, so these columns only differ in the path they bind.
        /// </summary>
        private static UIElement e_25_Col2_ct_dtMethod(UIElement parent) {
            TextBlock _Result = new TextBlock();
            _Result.Parent = parent;
            _Result.Name = "e_30";
            _Result.Margin = new Thickness(2, 2, 2, 2);
            _Result.HorizontalAlignment = HorizontalAlignment.Left;
            _Result.VerticalAlignment = VerticalAlignment.Center;
            Binding _Binding0 = new Binding("Blocks");
            _Result.SetBinding(TextBlock.TextProperty, _Binding0);
            return _Result;
        }
        
        /// <summary>
        /// Shows the bound "PCU" value the same way as the block count.
        /// </summary>
        private static UIElement e_25_Col3_ct_dtMethod(UIElement parent) {
            TextBlock _Result = new TextBlock();
            _Result.Parent = parent;
            _Result.Name = "e_32";
            _Result.Margin = new Thickness(2, 2, 2, 2);
            _Result.HorizontalAlignment = HorizontalAlignment.Left;
            _Result.VerticalAlignment = VerticalAlignment.Center;
            Binding _Binding0 = new Binding("PCU");
            _Result.SetBinding(TextBlock.TextProperty, _Binding0);
            return _Result;
        }
        
        /// <summary>
        /// Owner column of the seven-column group. Unlike the other text columns, it stretches
        /// horizontally. It also uses the "InventorySmall" font at size 10, which fits longer owner
        /// strings into the cell.
        /// </summary>
        private static UIElement e_25_Col4_ct_dtMethod(UIElement parent) {
            TextBlock _Result = new TextBlock();
            _Result.Parent = parent;
            _Result.Name = "e_34";
            _Result.Margin = new Thickness(2, 2, 2, 2);
            _Result.HorizontalAlignment = HorizontalAlignment.Stretch;
            _Result.VerticalAlignment = VerticalAlignment.Center;
            _Result.FontFamily = new FontFamily("InventorySmall");
            _Result.FontSize = 10F;
            Binding _Binding0 = new Binding("Owner");
            _Result.SetBinding(TextBlock.TextProperty, _Binding0);
            return _Result;
        }
        
        /// <summary>
        /// Builds a new collection on every call, so every combo box gets its own ComboBoxItem
        /// instances and none is shared between parents. The order sets the meaning of the bound
        /// index: 0 is the no-share entry and 1 is the faction-share entry.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<object> Get_e_36_Items() {
            System.Collections.ObjectModel.ObservableCollection<object> _Result = new System.Collections.ObjectModel.ObservableCollection<object>();
            ComboBoxItem item_e_37 = new ComboBoxItem();
            item_e_37.Name = "e_37";
            // The content comes from a resource reference rather than a literal string. The shown
            // text is whatever the resource with this key holds, and it follows changes to that
            // resource.
            item_e_37.SetResourceReference(ComboBoxItem.ContentProperty, "ServicesTerminal_GridStorage_NoShare");
            _Result.Add(item_e_37);
            ComboBoxItem item_e_38 = new ComboBoxItem();
            item_e_38.Name = "e_38";
            item_e_38.SetResourceReference(ComboBoxItem.ContentProperty, "ServicesTerminal_GridStorage_FactionShare");
            _Result.Add(item_e_38);
            return _Result;
        }
        
        /// <summary>
        /// Sharing-mode column. The selection is two-way meaningful only through
        /// "SelectedOwnershipKindIndex". For example, a value of 1 selects the second item, the
        /// faction-share entry, from the list built above.
        /// </summary>
        private static UIElement e_25_Col5_ct_dtMethod(UIElement parent) {
            ComboBox _Result = new ComboBox();
            _Result.Parent = parent;
            _Result.Name = "e_36";
            _Result.ItemsSource = Get_e_36_Items();
            // A 60-unit cap on the drop-down height keeps the two-entry list from growing past the
            // row area.
            _Result.MaxDropDownHeight = 60F;
            Binding _Binding0 = new Binding("OwnershipTooltip");
            _Result.SetBinding(Control.ToolTipProperty, _Binding0);
            Binding _Binding1 = new Binding("OwnershipChangeAllowed");
            // Enabling is bound, so when "OwnershipChangeAllowed" is false the user cannot change
            // the selection. The tooltip bound above can then explain why.
            _Result.SetBinding(Control.IsEnabledProperty, _Binding1);
            Binding _Binding2 = new Binding("SelectedOwnershipKindIndex");
            _Result.SetBinding(Selector.SelectedIndexProperty, _Binding2);
            return _Result;
        }
        
        /// <summary>
        /// Delete column: an image button 24 high, vertically centred, with no width set.
        /// </summary>
        private static UIElement e_25_Col6_ct_dtMethod(UIElement parent) {
            ImageButton _Result = new ImageButton();
            _Result.Parent = parent;
            _Result.Name = "e_39";
            _Result.Height = 24F;
            _Result.VerticalAlignment = VerticalAlignment.Center;
            _Result.ImageStretch = Stretch.Uniform;
            BitmapImage _Value0 = new BitmapImage();
            _Value0.TextureAsset = "Textures\\GUI\\Controls\\button_close_symbol.dds";
            _Result.ImageNormal = _Value0;
            BitmapImage _Value1 = new BitmapImage();
            _Value1.TextureAsset = "Textures\\GUI\\Controls\\button_close_symbol_highlight.dds";
            // Hover and pressed use the same highlight texture, so pressing gives no extra visual
            // change beyond hovering.
            _Result.ImageHover = _Value1;
            BitmapImage _Value2 = new BitmapImage();
            _Value2.TextureAsset = "Textures\\GUI\\Controls\\button_close_symbol_highlight.dds";
            _Result.ImagePressed = _Value2;
            // Clicking invokes the "DeleteCommand" found on the data context.
            Binding _Binding0 = new Binding("DeleteCommand");
            _Result.SetBinding(Button.CommandProperty, _Binding0);
            // A binding with no path yields the data context itself. The command therefore
            // receives the row's own data object as its parameter and knows which entry to act on.
            Binding _Binding1 = new Binding();
            _Result.SetBinding(Button.CommandParameterProperty, _Binding1);
            return _Result;
        }
        
        /// <summary>
        /// Same icon cell as the seven-column group, bound to "Icon" with a fixed width of 32.
        /// </summary>
        private static UIElement e_55_Col0_ct_dtMethod(UIElement parent) {
            Image _Result = new Image() {
                Parent = parent,
                Name = "e_56",
                Width = 32,
                Margin = new Thickness(5, 5, 5, 5),
                Stretch = Stretch.Uniform,
            };
            Binding _Binding0 = new Binding("Icon");
            _Result.SetBinding(Image.SourceProperty, _Binding0);
            return _Result;
        }
        
        /// <summary>
        /// Name column of the five-column group, bound to "Name".
        /// </summary>
        private static UIElement e_55_Col1_ct_dtMethod(UIElement parent) {
            TextBlock _Result = new TextBlock();
            _Result.Parent = parent;
            _Result.Name = "e_58";
            _Result.Margin = new Thickness(2, 2, 2, 2);
            _Result.HorizontalAlignment = HorizontalAlignment.Left;
            _Result.VerticalAlignment = VerticalAlignment.Center;
            Binding _Binding0 = new Binding("Name");
            _Result.SetBinding(TextBlock.TextProperty, _Binding0);
            return _Result;
        }
        
        /// <summary>
        /// Block count column, bound to "Blocks".
        /// </summary>
        private static UIElement e_55_Col2_ct_dtMethod(UIElement parent) {
            TextBlock _Result = new TextBlock();
            _Result.Parent = parent;
            _Result.Name = "e_60";
            _Result.Margin = new Thickness(2, 2, 2, 2);
            _Result.HorizontalAlignment = HorizontalAlignment.Left;
            _Result.VerticalAlignment = VerticalAlignment.Center;
            Binding _Binding0 = new Binding("Blocks");
            _Result.SetBinding(TextBlock.TextProperty, _Binding0);
            return _Result;
        }
        
        /// <summary>
        /// PCU column, bound to "PCU".
        /// </summary>
        private static UIElement e_55_Col3_ct_dtMethod(UIElement parent) {
            TextBlock _Result = new TextBlock();
            _Result.Parent = parent;
            _Result.Name = "e_62";
            _Result.Margin = new Thickness(2, 2, 2, 2);
            _Result.HorizontalAlignment = HorizontalAlignment.Left;
            _Result.VerticalAlignment = VerticalAlignment.Center;
            Binding _Binding0 = new Binding("PCU");
            _Result.SetBinding(TextBlock.TextProperty, _Binding0);
            return _Result;
        }
        
        /// <summary>
        /// Owner column of the five-column group. It is left-aligned in the default font, unlike
        /// the stretched small-font owner cell in the seven-column group.
        /// </summary>
        private static UIElement e_55_Col4_ct_dtMethod(UIElement parent) {
            TextBlock _Result = new TextBlock();
            _Result.Parent = parent;
            _Result.Name = "e_64";
            _Result.Margin = new Thickness(2, 2, 2, 2);
            _Result.HorizontalAlignment = HorizontalAlignment.Left;
            _Result.VerticalAlignment = VerticalAlignment.Center;
            Binding _Binding0 = new Binding("Owner");
            _Result.SetBinding(TextBlock.TextProperty, _Binding0);
            return _Result;
        }
        
        /// <summary>
        /// Grid-size column. Both images are added to one Grid without row or column settings, so
        /// they occupy the same cell and overlap. Which one appears depends on the bound
        /// "IsLargeGrid" and "IsSmallGrid" values.
        /// </summary>
        private static UIElement e_95_Col0_ct_dtMethod(UIElement parent) {
            Grid _Result = new Grid();
            _Result.Parent = parent;
            _Result.Name = "e_97";
            _Result.Margin = new Thickness(5, 5, 5, 5);
            Image item_e_98 = new Image();
            item_e_98.Name = "e_98";
            item_e_98.Width = 32F;
            item_e_98.VerticalAlignment = VerticalAlignment.Center;
            BitmapImage _Value0 = new BitmapImage();
            _Value0.TextureAsset = "Textures\\GUI\\Icons\\HUD 2017\\GridSizeLargeFit.png";
            item_e_98.Source = _Value0;
            item_e_98.Stretch = Stretch.Uniform;
            Binding _Binding0 = new Binding("IsLargeGrid");
            // The bound value is applied to the Visibility property rather than to the image
            // source. The textures are fixed, and only whether each image is shown changes per
            // data object.
            item_e_98.SetBinding(Image.VisibilityProperty, _Binding0);
            _Result.Children.Add(item_e_98);
            Image item_e_99 = new Image();
            item_e_99.Name = "e_99";
            item_e_99.Width = 32F;
            item_e_99.VerticalAlignment = VerticalAlignment.Center;
            BitmapImage _Value1 = new BitmapImage();
            _Value1.TextureAsset = "Textures\\GUI\\Icons\\HUD 2017\\GridSizeSmallFit.png";
            item_e_99.Source = _Value1;
            item_e_99.Stretch = Stretch.Uniform;
            Binding _Binding1 = new Binding("IsSmallGrid");
            item_e_99.SetBinding(Image.VisibilityProperty, _Binding1);
            _Result.Children.Add(item_e_99);
            return _Result;
        }
        
        /// <summary>
        /// Name column with a margin of 10 on all sides. This is larger than the margin of 2 used
        /// by the neighbouring owner column, which spaces the name further from the icon.
        /// </summary>
        private static UIElement e_95_Col1_ct_dtMethod(UIElement parent) {
            TextBlock _Result = new TextBlock();
            _Result.Parent = parent;
            _Result.Name = "e_101";
            _Result.Margin = new Thickness(10, 10, 10, 10);
            _Result.VerticalAlignment = VerticalAlignment.Center;
            Binding _Binding0 = new Binding("Name");
            _Result.SetBinding(TextBlock.TextProperty, _Binding0);
            return _Result;
        }
        
        /// <summary>
        /// Owner column, bound to "Owner", with no horizontal alignment set.
        /// </summary>
        private static UIElement e_95_Col2_ct_dtMethod(UIElement parent) {
            TextBlock _Result = new TextBlock();
            _Result.Parent = parent;
            _Result.Name = "e_103";
            _Result.Margin = new Thickness(2, 2, 2, 2);
            _Result.VerticalAlignment = VerticalAlignment.Center;
            Binding _Binding0 = new Binding("Owner");
            _Result.SetBinding(TextBlock.TextProperty, _Binding0);
            return _Result;
        }
        
        /// <summary>
        /// Builds the same large and small grid-size icon pair as the e_95 group, with the same
        /// overlap and bound visibility.
        /// </summary>
        private static UIElement e_141_Col0_ct_dtMethod(UIElement parent) {
            Grid _Result = new Grid();
            _Result.Parent = parent;
            _Result.Name = "e_143";
            _Result.Margin = new Thickness(5, 5, 5, 5);
            Image item_e_144 = new Image();
            item_e_144.Name = "e_144";
            item_e_144.Width = 32F;
            item_e_144.VerticalAlignment = VerticalAlignment.Center;
            BitmapImage _Value0 = new BitmapImage();
            _Value0.TextureAsset = "Textures\\GUI\\Icons\\HUD 2017\\GridSizeLargeFit.png";
            item_e_144.Source = _Value0;
            item_e_144.Stretch = Stretch.Uniform;
            Binding _Binding0 = new Binding("IsLargeGrid");
            item_e_144.SetBinding(Image.VisibilityProperty, _Binding0);
            _Result.Children.Add(item_e_144);
            Image item_e_145 = new Image();
            item_e_145.Name = "e_145";
            item_e_145.Width = 32F;
            item_e_145.VerticalAlignment = VerticalAlignment.Center;
            BitmapImage _Value1 = new BitmapImage();
            _Value1.TextureAsset = "Textures\\GUI\\Icons\\HUD 2017\\GridSizeSmallFit.png";
            item_e_145.Source = _Value1;
            item_e_145.Stretch = Stretch.Uniform;
            Binding _Binding1 = new Binding("IsSmallGrid");
            item_e_145.SetBinding(Image.VisibilityProperty, _Binding1);
            _Result.Children.Add(item_e_145);
            return _Result;
        }
        
        /// <summary>
        /// Name column matching the e_95 group, with a margin of 10.
        /// </summary>
        private static UIElement e_141_Col1_ct_dtMethod(UIElement parent) {
            TextBlock _Result = new TextBlock();
            _Result.Parent = parent;
            _Result.Name = "e_147";
            _Result.Margin = new Thickness(10, 10, 10, 10);
            _Result.VerticalAlignment = VerticalAlignment.Center;
            Binding _Binding0 = new Binding("Name");
            _Result.SetBinding(TextBlock.TextProperty, _Binding0);
            return _Result;
        }
        
        /// <summary>
        /// Owner column matching the e_95 group, bound to "Owner".
        /// </summary>
        private static UIElement e_141_Col2_ct_dtMethod(UIElement parent) {
            TextBlock _Result = new TextBlock();
            _Result.Parent = parent;
            _Result.Name = "e_149";
            _Result.Margin = new Thickness(2, 2, 2, 2);
            _Result.VerticalAlignment = VerticalAlignment.Center;
            Binding _Binding0 = new Binding("Owner");
            _Result.SetBinding(TextBlock.TextProperty, _Binding0);
            return _Result;
        }
    }
}
