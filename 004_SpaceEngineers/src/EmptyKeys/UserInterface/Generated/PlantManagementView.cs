namespace EmptyKeys.UserInterface.Generated
{
    using EmptyKeys.UserInterface;
    using EmptyKeys.UserInterface.Animations;
    using EmptyKeys.UserInterface.Controls;
    using EmptyKeys.UserInterface.Input;
    using EmptyKeys.UserInterface.Data;
    using EmptyKeys.UserInterface.Media;
    using EmptyKeys.UserInterface.Media.Effects;
    using EmptyKeys.UserInterface.Media.Imaging;
    using EmptyKeys.UserInterface.Shapes;
    
    
    /// <summary>
    /// PlantManagementView
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class PlantManagementView : UIRoot
    {
        private Grid rootGrid;
        
        private Image e_0;
        
        private Grid e_1;
        
        private ImageButton e_2;
        
        private StackPanel e_3;
        
        private TextBlock e_4;
        
        private Border e_5;
        
        private Grid e_6;

        private Grid e_9;

        private TextBlock e_10;

        private ListBox e_11;

        private ListBox e_14;

        private Grid e_17;

        private TextBlock e_18;
        
        private StackPanel e_19;
        
        private TextBlock e_20;
        
        private TextBlock e_21;
        
        private TextBlock e_22;
        
        private Border e_23;
        
        private StackPanel e_24;

        private TextBlock e_25;

        private TextBlock e_26;

        private TextBlock e_27;

        private Grid e_28;

        private Border e_29;
        
        private Grid e_30;
        
        private Button e_31;
        
        private Button e_32;
        
        private Button e_33;

        private Grid PlantManagementHelp;
        
        private TextBlock e_34;
        
        private TextBlock e_35;
        
        private TextBlock e_36;
        
        private TextBlock e_37;
        
        private TextBlock e_38;
        
        public PlantManagementView()
        {
            Initialize();
        }
        
        public PlantManagementView(int width, int height) : 
                base(width, height)
        {
            Initialize();
        }
        
        private void Initialize()
        {
            Style style = EmptyKeys.UserInterface.Themes.RootStyle.CreateRootStyle();
            style.TargetType = this.GetType();
            this.Style = style;
            InitializeComponent();
        }
        
        private void InitializeComponent()
        {
            this.Background = new EmptyKeys.UserInterface.Media.SolidColorBrush(new EmptyKeys.UserInterface.Media.ColorW(255, 255, 255, 0));
            this.MessageBoxOverlay = new EmptyKeys.UserInterface.Media.ColorW(0, 0, 0, 240);
            InitializeElementResources(this);
            rootGrid = new Grid();
            this.Content = rootGrid;
            rootGrid.Name = "rootGrid";
            rootGrid.Height = 570F;
            rootGrid.Width = 1000F;
            rootGrid.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Center;
            rootGrid.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Center;
            EmptyKeys.UserInterface.Controls.RowDefinition e_rootGrid_e_auto_128 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            e_rootGrid_e_auto_128.Height = new EmptyKeys.UserInterface.GridLength(0.1F, EmptyKeys.UserInterface.GridUnitType.Star);
            rootGrid.RowDefinitions.Add(e_rootGrid_e_auto_128);
            EmptyKeys.UserInterface.Controls.RowDefinition e_rootGrid_e_auto_129 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            rootGrid.RowDefinitions.Add(e_rootGrid_e_auto_129);
            EmptyKeys.UserInterface.Controls.RowDefinition e_rootGrid_e_auto_130 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            e_rootGrid_e_auto_130.Height = new EmptyKeys.UserInterface.GridLength(0.1F, EmptyKeys.UserInterface.GridUnitType.Star);
            rootGrid.RowDefinitions.Add(e_rootGrid_e_auto_130);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTargetName(rootGrid, "PlantManagementHelp");
            EmptyKeys.UserInterface.Data.Binding e_rootGrid_Binding_64 = new EmptyKeys.UserInterface.Data.Binding("MaxWidth");
            e_rootGrid_Binding_64.UseGeneratedBindings = true;
            rootGrid.SetBinding(EmptyKeys.UserInterface.Controls.Control.MaxWidthProperty, e_rootGrid_Binding_64);
            e_0 = new Image();
            rootGrid.Children.Add(e_0);
            e_0.Name = "e_0";
            EmptyKeys.UserInterface.Media.Imaging.BitmapImage e_0_BitmapImage_136 = new EmptyKeys.UserInterface.Media.Imaging.BitmapImage();
            e_0_BitmapImage_136.TextureAsset = "Textures\\GUI\\Screens\\screen_background.dds";
            e_0.Source = e_0_BitmapImage_136;
            e_0.Stretch = EmptyKeys.UserInterface.Media.Stretch.Fill;
            EmptyKeys.UserInterface.Controls.Grid.SetRow(e_0, 1);
            EmptyKeys.UserInterface.Data.Binding e_0_binding_Binding_65 = new EmptyKeys.UserInterface.Data.Binding("BackgroundOverlay");
            e_0_binding_Binding_65.UseGeneratedBindings = true;
            e_0.SetBinding(EmptyKeys.UserInterface.Media.ImageBrush.ColorOverlayProperty, e_0_binding_Binding_65);
            e_1 = new Grid();
            rootGrid.Children.Add(e_1);
            e_1.Name = "e_1";
            EmptyKeys.UserInterface.Controls.RowDefinition e_1_e_auto_131 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            e_1_e_auto_131.Height = new EmptyKeys.UserInterface.GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            e_1.RowDefinitions.Add(e_1_e_auto_131);
            EmptyKeys.UserInterface.Controls.RowDefinition e_1_e_auto_132 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            e_1_e_auto_132.Height = new EmptyKeys.UserInterface.GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            e_1.RowDefinitions.Add(e_1_e_auto_132);
            EmptyKeys.UserInterface.Controls.RowDefinition e_1_e_auto_133 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            e_1.RowDefinitions.Add(e_1_e_auto_133);
            EmptyKeys.UserInterface.Controls.RowDefinition e_1_e_auto_134 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            e_1_e_auto_134.Height = new EmptyKeys.UserInterface.GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            e_1.RowDefinitions.Add(e_1_e_auto_134);
            EmptyKeys.UserInterface.Controls.ColumnDefinition e_1_e_auto_135 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            e_1_e_auto_135.Width = new EmptyKeys.UserInterface.GridLength(75F);
            e_1.ColumnDefinitions.Add(e_1_e_auto_135);
            EmptyKeys.UserInterface.Controls.ColumnDefinition e_1_e_auto_136 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            e_1_e_auto_136.Width = new EmptyKeys.UserInterface.GridLength(4F, EmptyKeys.UserInterface.GridUnitType.Star);
            e_1.ColumnDefinitions.Add(e_1_e_auto_136);
            EmptyKeys.UserInterface.Controls.ColumnDefinition e_1_e_auto_137 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            e_1_e_auto_137.Width = new EmptyKeys.UserInterface.GridLength(75F);
            e_1.ColumnDefinitions.Add(e_1_e_auto_137);
            EmptyKeys.UserInterface.Controls.Grid.SetRow(e_1, 1);
            e_2 = new ImageButton();
            e_1.Children.Add(e_2);
            e_2.Name = "e_2";
            e_2.Height = 24F;
            e_2.Width = 24F;
            e_2.Margin = new EmptyKeys.UserInterface.Thickness(16F, 16F, 16F, 16F);
            e_2.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Right;
            e_2.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Top;
            e_2.ImageStretch = EmptyKeys.UserInterface.Media.Stretch.Uniform;
            EmptyKeys.UserInterface.Media.Imaging.BitmapImage e_2_BitmapImage_137 = new EmptyKeys.UserInterface.Media.Imaging.BitmapImage();
            e_2_BitmapImage_137.TextureAsset = "Textures\\GUI\\Controls\\button_close_symbol.dds";
            e_2.ImageNormal = e_2_BitmapImage_137;
            EmptyKeys.UserInterface.Media.Imaging.BitmapImage e_2_BitmapImage_138 = new EmptyKeys.UserInterface.Media.Imaging.BitmapImage();
            e_2_BitmapImage_138.TextureAsset = "Textures\\GUI\\Controls\\button_close_symbol_highlight.dds";
            e_2.ImageHover = e_2_BitmapImage_138;
            EmptyKeys.UserInterface.Media.Imaging.BitmapImage e_2_BitmapImage_139 = new EmptyKeys.UserInterface.Media.Imaging.BitmapImage();
            e_2_BitmapImage_139.TextureAsset = "Textures\\GUI\\Controls\\button_close_symbol_highlight.dds";
            e_2.ImagePressed = e_2_BitmapImage_139;
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(e_2, 2);
            EmptyKeys.UserInterface.Controls.Grid.SetRow(e_2, 0);
            EmptyKeys.UserInterface.Data.Binding e_2_binding_Binding_66 = new EmptyKeys.UserInterface.Data.Binding("ExitCommand");
            e_2_binding_Binding_66.UseGeneratedBindings = true;
            e_2.SetBinding(EmptyKeys.UserInterface.Controls.Button.CommandProperty, e_2_binding_Binding_66);
            e_3 = new StackPanel();
            e_1.Children.Add(e_3);
            e_3.Name = "e_3";
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(e_3, 1);
            EmptyKeys.UserInterface.Controls.Grid.SetRow(e_3, 1);
            e_4 = new TextBlock();
            e_3.Children.Add(e_4);
            e_4.Name = "e_4";
            e_4.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Center;
            e_4.Foreground = new SolidColorBrush(ColorW.FromNonPremultiplied(255, 255, 255, 255));
            e_4.SetResourceReference(EmptyKeys.UserInterface.Controls.TextBlock.TextProperty, "PlantManagement_Title");
            e_5 = new Border();
            e_3.Children.Add(e_5);
            e_5.Name = "e_5";
            e_5.Height = 2F;
            e_5.Margin = new EmptyKeys.UserInterface.Thickness(0F, 10F, 0F, 10F);
            e_5.Background = new SolidColorBrush(ColorW.FromNonPremultiplied(77, 99, 113, 255));
            e_6 = new Grid();
            e_1.Children.Add(e_6);
            e_6.Name = "e_6";
            EmptyKeys.UserInterface.Input.GamepadBinding e_6_GamepadBinding_9 = new EmptyKeys.UserInterface.Input.GamepadBinding();
            e_6_GamepadBinding_9.Gesture = new EmptyKeys.UserInterface.Input.GamepadGesture(EmptyKeys.UserInterface.Input.GamepadInput.AButton);
            EmptyKeys.UserInterface.Data.Binding e_6_binding_Binding_67 = new EmptyKeys.UserInterface.Data.Binding("PlantCommand");
            e_6_binding_Binding_67.UseGeneratedBindings = true;
            e_6_GamepadBinding_9.SetBinding(EmptyKeys.UserInterface.Input.InputBinding.CommandProperty, e_6_binding_Binding_67);
            e_6.InputBindings.Add(e_6_GamepadBinding_9);
            e_6_GamepadBinding_9.Parent = e_6;
            EmptyKeys.UserInterface.Input.GamepadBinding e_6_GamepadBinding_10 = new EmptyKeys.UserInterface.Input.GamepadBinding();
            e_6_GamepadBinding_10.Gesture = new EmptyKeys.UserInterface.Input.GamepadGesture(EmptyKeys.UserInterface.Input.GamepadInput.YButton);
            EmptyKeys.UserInterface.Data.Binding e_6_binding_Binding_68 = new EmptyKeys.UserInterface.Data.Binding("RefreshCommand");
            e_6_binding_Binding_68.UseGeneratedBindings = true;
            e_6_GamepadBinding_10.SetBinding(EmptyKeys.UserInterface.Input.InputBinding.CommandProperty, e_6_binding_Binding_68);
            e_6.InputBindings.Add(e_6_GamepadBinding_10);
            e_6_GamepadBinding_10.Parent = e_6;
            EmptyKeys.UserInterface.Controls.ColumnDefinition e_6_e_auto_138 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            e_6.ColumnDefinitions.Add(e_6_e_auto_138);
            EmptyKeys.UserInterface.Controls.ColumnDefinition e_6_e_auto_139 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            e_6_e_auto_139.Width = new EmptyKeys.UserInterface.GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            e_6.ColumnDefinitions.Add(e_6_e_auto_139);
            EmptyKeys.UserInterface.Controls.ColumnDefinition e_6_e_auto_140 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            e_6.ColumnDefinitions.Add(e_6_e_auto_140);
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(e_6, 1);
            EmptyKeys.UserInterface.Controls.Grid.SetRow(e_6, 2);
            InitializeElemente_6Resources(e_6);
            e_9 = new Grid();
            e_6.Children.Add(e_9);
            e_9.Name = "e_9";
            EmptyKeys.UserInterface.Controls.RowDefinition e_9_e_auto_141 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            e_9_e_auto_141.Height = new EmptyKeys.UserInterface.GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            e_9.RowDefinitions.Add(e_9_e_auto_141);
            EmptyKeys.UserInterface.Controls.RowDefinition e_9_e_auto_142 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            e_9.RowDefinitions.Add(e_9_e_auto_142);
            EmptyKeys.UserInterface.Controls.RowDefinition e_9_e_auto_143 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            e_9_e_auto_143.Height = new EmptyKeys.UserInterface.GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            e_9.RowDefinitions.Add(e_9_e_auto_143);
            e_10 = new TextBlock();
            e_9.Children.Add(e_10);
            e_10.Name = "e_10";
            e_10.Margin = new EmptyKeys.UserInterface.Thickness(0F, 0F, 0F, 1F);
            e_10.Foreground = new SolidColorBrush(ColorW.FromNonPremultiplied(198, 220, 228, 255));
            e_10.SetResourceReference(EmptyKeys.UserInterface.Controls.TextBlock.TextProperty, "PlantManagement_CharacterInventory");
            e_11 = new ListBox();
            e_9.Children.Add(e_11);
            e_11.Name = "e_11";
            e_11.Margin = new EmptyKeys.UserInterface.Thickness(0F, 5F, 0F, 0F);
            EmptyKeys.UserInterface.Style style_136 = new EmptyKeys.UserInterface.Style(typeof(EmptyKeys.UserInterface.Controls.ListBox));
            EmptyKeys.UserInterface.Setter setter_136 = new EmptyKeys.UserInterface.Setter(EmptyKeys.UserInterface.Controls.Control.MinHeightProperty, 80F);
            style_136.Setters.Add(setter_136);
            System.Func<EmptyKeys.UserInterface.UIElement, EmptyKeys.UserInterface.UIElement> e_11_s_S_1_ct_54 = new System.Func<EmptyKeys.UserInterface.UIElement, EmptyKeys.UserInterface.UIElement>(e_11_s_S_1_ctMethod);
            EmptyKeys.UserInterface.Controls.ControlTemplate e_11_ControlTemplate_54 = new EmptyKeys.UserInterface.Controls.ControlTemplate(typeof(EmptyKeys.UserInterface.Controls.ListBox), e_11_s_S_1_ct_54);
            EmptyKeys.UserInterface.Setter setter_137 = new EmptyKeys.UserInterface.Setter(EmptyKeys.UserInterface.Controls.ContentControl.TemplateProperty, e_11_ControlTemplate_54);
            style_136.Setters.Add(setter_137);
            EmptyKeys.UserInterface.Trigger trigger_136 = new EmptyKeys.UserInterface.Trigger();
            trigger_136.Property = EmptyKeys.UserInterface.UIElement.IsFocusedProperty;
            trigger_136.Value = true;
            EmptyKeys.UserInterface.Setter setter_138 = new EmptyKeys.UserInterface.Setter(EmptyKeys.UserInterface.Controls.Control.BackgroundProperty, new SolidColorBrush(new ColorW(67, 81, 92, 160)));
            trigger_136.Setters.Add(setter_138);
            style_136.Triggers.Add(trigger_136);
            e_11.Style = style_136;
            e_11.Background = new SolidColorBrush(new ColorW(33, 44, 53, 160));
            e_11.BorderBrush = new SolidColorBrush(ColorW.FromNonPremultiplied(77, 99, 113, 255));
            e_11.BorderThickness = new EmptyKeys.UserInterface.Thickness(1F, 1F, 1F, 1F);
            e_11.TabIndex = 0;
            EmptyKeys.UserInterface.Controls.Grid.SetRow(e_11, 1);
            EmptyKeys.UserInterface.Data.Binding e_11_binding_Binding_69 = new EmptyKeys.UserInterface.Data.Binding("IsJoystickLastUsed");
            e_11_binding_Binding_69.UseGeneratedBindings = true;
            e_11.SetBinding(EmptyKeys.UserInterface.Controls.Control.VisibilityProperty, e_11_binding_Binding_69);
            EmptyKeys.UserInterface.Data.Binding e_11_binding_Binding_70 = new EmptyKeys.UserInterface.Data.Binding("InventoryItems");
            e_11_binding_Binding_70.UseGeneratedBindings = true;
            e_11.SetBinding(EmptyKeys.UserInterface.Controls.ItemsControl.ItemsSourceProperty, e_11_binding_Binding_70);
            EmptyKeys.UserInterface.Data.Binding e_11_binding_Binding_71 = new EmptyKeys.UserInterface.Data.Binding("SelectedInventoryItem");
            e_11_binding_Binding_71.UseGeneratedBindings = true;
            e_11.SetBinding(EmptyKeys.UserInterface.Controls.Primitives.Selector.SelectedItemProperty, e_11_binding_Binding_71);
            e_14 = new ListBox();
            e_9.Children.Add(e_14);
            e_14.Name = "e_14";
            e_14.Margin = new EmptyKeys.UserInterface.Thickness(0F, 5F, 0F, 0F);
            EmptyKeys.UserInterface.Style style_137 = new EmptyKeys.UserInterface.Style(typeof(EmptyKeys.UserInterface.Controls.ListBox));
            EmptyKeys.UserInterface.Setter setter_139 = new EmptyKeys.UserInterface.Setter(EmptyKeys.UserInterface.Controls.Control.MinHeightProperty, 80F);
            style_137.Setters.Add(setter_139);
            System.Func<EmptyKeys.UserInterface.UIElement, EmptyKeys.UserInterface.UIElement> e_14_s_S_1_ct_55 = new System.Func<EmptyKeys.UserInterface.UIElement, EmptyKeys.UserInterface.UIElement>(e_14_s_S_1_ctMethod);
            EmptyKeys.UserInterface.Controls.ControlTemplate e_14_ControlTemplate_55 = new EmptyKeys.UserInterface.Controls.ControlTemplate(typeof(EmptyKeys.UserInterface.Controls.ListBox), e_14_s_S_1_ct_55);
            EmptyKeys.UserInterface.Setter setter_140 = new EmptyKeys.UserInterface.Setter(EmptyKeys.UserInterface.Controls.ContentControl.TemplateProperty, e_14_ControlTemplate_55);
            style_137.Setters.Add(setter_140);
            EmptyKeys.UserInterface.Trigger trigger_137 = new EmptyKeys.UserInterface.Trigger();
            trigger_137.Property = EmptyKeys.UserInterface.UIElement.IsFocusedProperty;
            trigger_137.Value = true;
            EmptyKeys.UserInterface.Setter setter_141 = new EmptyKeys.UserInterface.Setter(EmptyKeys.UserInterface.Controls.Control.BackgroundProperty, new SolidColorBrush(new ColorW(67, 81, 92, 160)));
            trigger_137.Setters.Add(setter_141);
            style_137.Triggers.Add(trigger_137);
            e_14.Style = style_137;
            e_14.Background = new SolidColorBrush(new ColorW(33, 44, 53, 160));
            e_14.BorderBrush = new SolidColorBrush(ColorW.FromNonPremultiplied(77, 99, 113, 255));
            e_14.BorderThickness = new EmptyKeys.UserInterface.Thickness(1F, 1F, 1F, 1F);
            e_14.TabIndex = 1;
            EmptyKeys.UserInterface.Controls.Grid.SetRow(e_14, 1);
		    DragDrop.SetIsDropTarget(e_14, true);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexLeft(e_14, 0);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexRight(e_14, 0);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexUp(e_14, 0);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexDown(e_14, 0);
            EmptyKeys.UserInterface.Data.Binding e_14_binding_Binding_72 = new EmptyKeys.UserInterface.Data.Binding("IsKeyboardLastUsed");
            e_14_binding_Binding_72.UseGeneratedBindings = true;
            e_14.SetBinding(EmptyKeys.UserInterface.Controls.Control.VisibilityProperty, e_14_binding_Binding_72);
            EmptyKeys.UserInterface.Data.Binding e_14_binding_Binding_73 = new EmptyKeys.UserInterface.Data.Binding("InventoryItems");
            e_14_binding_Binding_73.UseGeneratedBindings = true;
            e_14.SetBinding(EmptyKeys.UserInterface.Controls.ItemsControl.ItemsSourceProperty, e_14_binding_Binding_73);
            EmptyKeys.UserInterface.Data.Binding e_14_binding_Binding_74 = new EmptyKeys.UserInterface.Data.Binding("SelectedInventoryItem");
            e_14_binding_Binding_74.UseGeneratedBindings = true;
            e_14.SetBinding(EmptyKeys.UserInterface.Controls.Primitives.Selector.SelectedItemProperty, e_14_binding_Binding_74);
            e_17 = new Grid();
            e_9.Children.Add(e_17);
            e_17.Name = "e_17";
            e_17.Margin = new EmptyKeys.UserInterface.Thickness(2F, 2F, 2F, 2F);
            EmptyKeys.UserInterface.Controls.ColumnDefinition e_17_e_auto_142 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            e_17_e_auto_142.Width = new EmptyKeys.UserInterface.GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            e_17.ColumnDefinitions.Add(e_17_e_auto_142);
            EmptyKeys.UserInterface.Controls.ColumnDefinition e_17_e_auto_143 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            e_17.ColumnDefinitions.Add(e_17_e_auto_143);
            EmptyKeys.UserInterface.Controls.Grid.SetRow(e_17, 2);
            e_18 = new TextBlock();
            e_17.Children.Add(e_18);
            e_18.Name = "e_18";
            e_18.Margin = new EmptyKeys.UserInterface.Thickness(0F, 5F, 5F, 5F);
            e_18.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Center;
            e_18.Foreground = new SolidColorBrush(ColorW.FromNonPremultiplied(255, 255, 255, 255));
            e_18.SetResourceReference(EmptyKeys.UserInterface.Controls.TextBlock.TextProperty, "ScreenTerminalInventory_Volume");
            e_19 = new StackPanel();
            e_17.Children.Add(e_19);
            e_19.Name = "e_19";
            e_19.Margin = new EmptyKeys.UserInterface.Thickness(5F, 5F, 0F, 5F);
            e_19.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Right;
            e_19.Orientation = EmptyKeys.UserInterface.Orientation.Horizontal;
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(e_19, 1);
            e_20 = new TextBlock();
            e_19.Children.Add(e_20);
            e_20.Name = "e_20";
            e_20.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Center;
            e_20.Foreground = new SolidColorBrush(ColorW.FromNonPremultiplied(198, 220, 228, 255));
            EmptyKeys.UserInterface.Data.Binding e_20_binding_Binding_75 = new EmptyKeys.UserInterface.Data.Binding("CurrentInventoryVolume");
            e_20_binding_Binding_75.UseGeneratedBindings = true;
            e_20.SetBinding(EmptyKeys.UserInterface.Controls.TextBlock.TextProperty, e_20_binding_Binding_75);
            e_21 = new TextBlock();
            e_19.Children.Add(e_21);
            e_21.Name = "e_21";
            e_21.Margin = new EmptyKeys.UserInterface.Thickness(10F, 0F, 10F, 0F);
            e_21.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Center;
            e_21.Foreground = new SolidColorBrush(ColorW.FromNonPremultiplied(198, 220, 228, 255));
            e_21.Text = "/";
            e_22 = new TextBlock();
            e_19.Children.Add(e_22);
            e_22.Name = "e_22";
            e_22.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Center;
            e_22.Foreground = new SolidColorBrush(ColorW.FromNonPremultiplied(198, 220, 228, 255));
            EmptyKeys.UserInterface.Data.Binding e_22_binding_Binding_76 = new EmptyKeys.UserInterface.Data.Binding("MaxInventoryVolume");
            e_22_binding_Binding_76.UseGeneratedBindings = true;
            e_22.SetBinding(EmptyKeys.UserInterface.Controls.TextBlock.TextProperty, e_22_binding_Binding_76);
            e_23 = new Border();
            e_6.Children.Add(e_23);
            e_23.Name = "e_23";
            e_23.Width = 2F;
            e_23.Margin = new EmptyKeys.UserInterface.Thickness(10F, 0F, 10F, 0F);
            e_23.Background = new SolidColorBrush(ColorW.FromNonPremultiplied(77, 99, 113, 255));
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(e_23, 1);
            e_24 = new StackPanel();
            e_6.Children.Add(e_24);
            e_24.Name = "e_24";
            e_24.Margin = new EmptyKeys.UserInterface.Thickness(5F, 5F, 0F, 5F);
            e_24.Orientation = EmptyKeys.UserInterface.Orientation.Vertical;
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(e_24, 2);
            e_25 = new TextBlock();
            e_24.Children.Add(e_25);
            e_25.Name = "e_25";
            e_25.Margin = new EmptyKeys.UserInterface.Thickness(0F, 0F, 0F, 30F);
            e_25.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Center;
            e_25.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Center;
            e_25.Foreground = new SolidColorBrush(ColorW.FromNonPremultiplied(198, 220, 228, 255));
            e_25.SetResourceReference(EmptyKeys.UserInterface.Controls.TextBlock.TextProperty, "PlantManagement_CurrentCropInformation");
            e_26 = new TextBlock();
            e_24.Children.Add(e_26);
            e_26.Name = "e_26";
            e_26.Margin = new EmptyKeys.UserInterface.Thickness(0F, 5F, 0F, 5F);
            e_26.Foreground = new SolidColorBrush(ColorW.FromNonPremultiplied(198, 220, 228, 255));
            EmptyKeys.UserInterface.Data.Binding e_26_binding_Binding_77 = new EmptyKeys.UserInterface.Data.Binding("CropInfoBody");
            e_26_binding_Binding_77.UseGeneratedBindings = true;
            e_26.SetBinding(EmptyKeys.UserInterface.Controls.TextBlock.TextProperty, e_26_binding_Binding_77);
            e_27 = new TextBlock();
            e_24.Children.Add(e_27);
            e_27.Name = "e_27";
            e_27.Margin = new EmptyKeys.UserInterface.Thickness(0F, 5F, 0F, 5F);
            EmptyKeys.UserInterface.Data.Binding e_27_binding_Binding_78 = new EmptyKeys.UserInterface.Data.Binding("IsCauseOfDeathVisible");
            e_27_binding_Binding_78.UseGeneratedBindings = true;
            e_27.SetBinding(EmptyKeys.UserInterface.Controls.Control.VisibilityProperty, e_27_binding_Binding_78);
            EmptyKeys.UserInterface.Data.Binding e_27_binding_Binding_79 = new EmptyKeys.UserInterface.Data.Binding("CauseOfDeathColor");
            e_27_binding_Binding_79.UseGeneratedBindings = true;
            e_27.SetBinding(EmptyKeys.UserInterface.Controls.Control.ForegroundProperty, e_27_binding_Binding_79);
            EmptyKeys.UserInterface.Data.Binding e_27_binding_Binding_80 = new EmptyKeys.UserInterface.Data.Binding("CauseOfDeathText");
            e_27_binding_Binding_80.UseGeneratedBindings = true;
            e_27.SetBinding(EmptyKeys.UserInterface.Controls.TextBlock.TextProperty, e_27_binding_Binding_80);
            e_28 = new Grid();
            e_1.Children.Add(e_28);
            e_28.Name = "e_28";
            EmptyKeys.UserInterface.Controls.RowDefinition e_28_e_auto_144 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            e_28_e_auto_144.Height = new EmptyKeys.UserInterface.GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            e_28.RowDefinitions.Add(e_28_e_auto_144);
            EmptyKeys.UserInterface.Controls.RowDefinition e_28_e_auto_145 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            e_28_e_auto_145.Height = new EmptyKeys.UserInterface.GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            e_28.RowDefinitions.Add(e_28_e_auto_145);
            EmptyKeys.UserInterface.Controls.ColumnDefinition e_28_e_auto_146 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            e_28.ColumnDefinitions.Add(e_28_e_auto_146);
            EmptyKeys.UserInterface.Controls.ColumnDefinition e_28_e_auto_147 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            e_28.ColumnDefinitions.Add(e_28_e_auto_147);
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(e_28, 1);
            EmptyKeys.UserInterface.Controls.Grid.SetRow(e_28, 3);
            e_29 = new Border();
            e_28.Children.Add(e_29);
            e_29.Name = "e_29";
            e_29.Height = 2F;
            e_29.Margin = new EmptyKeys.UserInterface.Thickness(0F, 10F, 0F, 10F);
            e_29.Background = new SolidColorBrush(ColorW.FromNonPremultiplied(77, 99, 113, 255));
            EmptyKeys.UserInterface.Controls.Grid.SetColumnSpan(e_29, 2);
            e_30 = new Grid();
            e_28.Children.Add(e_30);
            e_30.Name = "e_30";
            e_30.Height = 65F;
            e_30.Margin = new EmptyKeys.UserInterface.Thickness(0F, 0F, 0F, 20F);
            EmptyKeys.UserInterface.Controls.ColumnDefinition e_30_e_auto_148 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            e_30.ColumnDefinitions.Add(e_30_e_auto_148);
            EmptyKeys.UserInterface.Controls.ColumnDefinition e_30_e_auto_149 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            e_30.ColumnDefinitions.Add(e_30_e_auto_149);
            EmptyKeys.UserInterface.Controls.ColumnDefinition e_30_e_auto_150 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            e_30.ColumnDefinitions.Add(e_30_e_auto_150);
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(e_30, 1);
            EmptyKeys.UserInterface.Controls.Grid.SetRow(e_30, 1);
            EmptyKeys.UserInterface.Data.Binding e_30_binding_Binding_81 = new EmptyKeys.UserInterface.Data.Binding("IsKeyboardLastUsed");
            e_30_binding_Binding_81.UseGeneratedBindings = true;
            e_30.SetBinding(EmptyKeys.UserInterface.Controls.Control.VisibilityProperty, e_30_binding_Binding_81);
            e_31 = new Button();
            e_30.Children.Add(e_31);
            e_31.Name = "e_31";
            e_31.Margin = new EmptyKeys.UserInterface.Thickness(0F, 5F, 5F, 5F);
            e_31.TabIndex = 2;
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexLeft(e_31, 0);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexRight(e_31, 0);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexUp(e_31, 0);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexDown(e_31, 0);
            EmptyKeys.UserInterface.Data.Binding e_31_binding_Binding_82 = new EmptyKeys.UserInterface.Data.Binding("CanPlant");
            e_31_binding_Binding_82.UseGeneratedBindings = true;
            e_31.SetBinding(EmptyKeys.UserInterface.Controls.Control.IsEnabledProperty, e_31_binding_Binding_82);
            EmptyKeys.UserInterface.Data.Binding e_31_binding_Binding_83 = new EmptyKeys.UserInterface.Data.Binding("PlantCommand");
            e_31_binding_Binding_83.UseGeneratedBindings = true;
            e_31.SetBinding(EmptyKeys.UserInterface.Controls.Button.CommandProperty, e_31_binding_Binding_83);
            e_31.SetResourceReference(EmptyKeys.UserInterface.Controls.ContentControl.ContentProperty, "PlantManagement_Button_Plant");
            e_32 = new Button();
            e_30.Children.Add(e_32);
            e_32.Name = "e_32";
            e_32.Margin = new EmptyKeys.UserInterface.Thickness(5F, 5F, 5F, 5F);
            e_32.TabIndex = 3;
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(e_32, 1);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexLeft(e_32, 0);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexRight(e_32, 0);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexUp(e_32, 0);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexDown(e_32, 0);
            EmptyKeys.UserInterface.Data.Binding e_32_binding_Binding_84 = new EmptyKeys.UserInterface.Data.Binding("IsPlantPlanted");
            e_32_binding_Binding_84.UseGeneratedBindings = true;
            e_32.SetBinding(EmptyKeys.UserInterface.Controls.Control.IsEnabledProperty, e_32_binding_Binding_84);
            EmptyKeys.UserInterface.Data.Binding e_32_binding_Binding_85 = new EmptyKeys.UserInterface.Data.Binding("HarvestCommand");
            e_32_binding_Binding_85.UseGeneratedBindings = true;
            e_32.SetBinding(EmptyKeys.UserInterface.Controls.Button.CommandProperty, e_32_binding_Binding_85);
            e_32.SetResourceReference(EmptyKeys.UserInterface.Controls.ContentControl.ContentProperty, "PlantManagement_Button_Harvest");
            e_33 = new Button();
            e_30.Children.Add(e_33);
            e_33.Name = "e_33";
            e_33.Margin = new EmptyKeys.UserInterface.Thickness(5F, 5F, 0F, 5F);
            e_33.TabIndex = 4;
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(e_33, 2);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexLeft(e_33, 0);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexRight(e_33, 0);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexUp(e_33, 0);
            EmptyKeys.UserInterface.Input.GamepadHelp.SetTabIndexDown(e_33, 0);
            EmptyKeys.UserInterface.Data.Binding e_33_binding_Binding_86 = new EmptyKeys.UserInterface.Data.Binding("RefreshCommand");
            e_33_binding_Binding_86.UseGeneratedBindings = true;
            e_33.SetBinding(EmptyKeys.UserInterface.Controls.Button.CommandProperty, e_33_binding_Binding_86);
            e_33.SetResourceReference(EmptyKeys.UserInterface.Controls.ContentControl.ContentProperty, "PlantManagement_Button_Refresh");
            PlantManagementHelp = new Grid();
            e_28.Children.Add(PlantManagementHelp);
            PlantManagementHelp.Name = "PlantManagementHelp";
            PlantManagementHelp.Height = 65F;
            PlantManagementHelp.Margin = new EmptyKeys.UserInterface.Thickness(0F, 0F, 0F, 20F);
            PlantManagementHelp.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Right;
            PlantManagementHelp.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Center;
            EmptyKeys.UserInterface.Controls.ColumnDefinition PlantManagementHelp_e_auto_151 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            PlantManagementHelp_e_auto_151.Width = new EmptyKeys.UserInterface.GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            PlantManagementHelp.ColumnDefinitions.Add(PlantManagementHelp_e_auto_151);
            EmptyKeys.UserInterface.Controls.ColumnDefinition PlantManagementHelp_e_auto_152 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            PlantManagementHelp_e_auto_152.Width = new EmptyKeys.UserInterface.GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            PlantManagementHelp.ColumnDefinitions.Add(PlantManagementHelp_e_auto_152);
            EmptyKeys.UserInterface.Controls.ColumnDefinition PlantManagementHelp_e_auto_153 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            PlantManagementHelp_e_auto_153.Width = new EmptyKeys.UserInterface.GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            PlantManagementHelp.ColumnDefinitions.Add(PlantManagementHelp_e_auto_153);
            EmptyKeys.UserInterface.Controls.ColumnDefinition PlantManagementHelp_e_auto_154 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            PlantManagementHelp_e_auto_154.Width = new EmptyKeys.UserInterface.GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            PlantManagementHelp.ColumnDefinitions.Add(PlantManagementHelp_e_auto_154);
            EmptyKeys.UserInterface.Controls.ColumnDefinition PlantManagementHelp_e_auto_155 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            PlantManagementHelp_e_auto_155.Width = new EmptyKeys.UserInterface.GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            PlantManagementHelp.ColumnDefinitions.Add(PlantManagementHelp_e_auto_155);
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(PlantManagementHelp, 0);
            EmptyKeys.UserInterface.Controls.Grid.SetRow(PlantManagementHelp, 1);
            EmptyKeys.UserInterface.Controls.Grid.SetColumnSpan(PlantManagementHelp, 2);
            EmptyKeys.UserInterface.Data.Binding PlantManagementHelp_binding_Binding_87 = new EmptyKeys.UserInterface.Data.Binding("IsJoystickLastUsed");
            PlantManagementHelp_binding_Binding_87.UseGeneratedBindings = true;
            PlantManagementHelp.SetBinding(EmptyKeys.UserInterface.Controls.Control.VisibilityProperty, PlantManagementHelp_binding_Binding_87);
            e_34 = new TextBlock();
            PlantManagementHelp.Children.Add(e_34);
            e_34.Name = "e_34";
            e_34.Margin = new EmptyKeys.UserInterface.Thickness(0F, 0F, 5F, 0F);
            e_34.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Right;
            e_34.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Center;
            EmptyKeys.UserInterface.Data.Binding e_34_binding_Binding_88 = new EmptyKeys.UserInterface.Data.Binding("PlantHelpText");
            e_34_binding_Binding_88.UseGeneratedBindings = true;
            e_34.SetBinding(EmptyKeys.UserInterface.Controls.TextBlock.TextProperty, e_34_binding_Binding_88);
            e_35 = new TextBlock();
            PlantManagementHelp.Children.Add(e_35);
            e_35.Name = "e_35";
            e_35.Margin = new EmptyKeys.UserInterface.Thickness(10F, 0F, 5F, 0F);
            e_35.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Right;
            e_35.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Center;
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(e_35, 1);
            EmptyKeys.UserInterface.Data.Binding e_35_binding_Binding_89 = new EmptyKeys.UserInterface.Data.Binding("HarvestHelpText");
            e_35_binding_Binding_89.UseGeneratedBindings = true;
            e_35.SetBinding(EmptyKeys.UserInterface.Controls.TextBlock.TextProperty, e_35_binding_Binding_89);
            e_36 = new TextBlock();
            PlantManagementHelp.Children.Add(e_36);
            e_36.Name = "e_36";
            e_36.Margin = new EmptyKeys.UserInterface.Thickness(10F, 0F, 5F, 0F);
            e_36.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Right;
            e_36.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Center;
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(e_36, 2);
            EmptyKeys.UserInterface.Data.Binding e_36_binding_Binding_90 = new EmptyKeys.UserInterface.Data.Binding("RefreshHelpText");
            e_36_binding_Binding_90.UseGeneratedBindings = true;
            e_36.SetBinding(EmptyKeys.UserInterface.Controls.TextBlock.TextProperty, e_36_binding_Binding_90);
            e_37 = new TextBlock();
            PlantManagementHelp.Children.Add(e_37);
            e_37.Name = "e_37";
            e_37.Margin = new EmptyKeys.UserInterface.Thickness(10F, 0F, 5F, 0F);
            e_37.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Right;
            e_37.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Center;
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(e_37, 3);
            EmptyKeys.UserInterface.Data.Binding e_37_binding_Binding_91 = new EmptyKeys.UserInterface.Data.Binding("SelectItemHelpText");
            e_37_binding_Binding_91.UseGeneratedBindings = true;
            e_37.SetBinding(EmptyKeys.UserInterface.Controls.TextBlock.TextProperty, e_37_binding_Binding_91);
            e_38 = new TextBlock();
            PlantManagementHelp.Children.Add(e_38);
            e_38.Name = "e_38";
            e_38.Margin = new EmptyKeys.UserInterface.Thickness(10F, 0F, 5F, 0F);
            e_38.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Right;
            e_38.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Center;
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(e_38, 4);
            EmptyKeys.UserInterface.Data.Binding e_38_binding_Binding_92 = new EmptyKeys.UserInterface.Data.Binding("BackHelpText");
            e_38_binding_Binding_92.UseGeneratedBindings = true;
            e_38.SetBinding(EmptyKeys.UserInterface.Controls.TextBlock.TextProperty, e_38_binding_Binding_92);
            ImageManager.Instance.AddImage("Textures\\GUI\\Screens\\screen_background.dds");
            ImageManager.Instance.AddImage("Textures\\GUI\\Controls\\button_close_symbol.dds");
            ImageManager.Instance.AddImage("Textures\\GUI\\Controls\\button_close_symbol_highlight.dds");
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "MaxWidth", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_MaxWidth_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "BackgroundOverlay", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_BackgroundOverlay_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "ExitCommand", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_ExitCommand_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "PlantCommand", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_PlantCommand_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "RefreshCommand", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_RefreshCommand_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "IsJoystickLastUsed", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_IsJoystickLastUsed_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "InventoryItems", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_InventoryItems_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "SelectedInventoryItem", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_SelectedInventoryItem_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "IsKeyboardLastUsed", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_IsKeyboardLastUsed_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "CurrentInventoryVolume", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_CurrentInventoryVolume_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "MaxInventoryVolume", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_MaxInventoryVolume_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "CropInfoBody", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_CropInfoBody_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "IsCauseOfDeathVisible", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_IsCauseOfDeathVisible_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "CauseOfDeathColor", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_CauseOfDeathColor_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "CauseOfDeathText", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_CauseOfDeathText_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "CanPlant", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_CanPlant_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "IsPlantPlanted", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_IsPlantPlanted_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "HarvestCommand", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_HarvestCommand_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "PlantHelpText", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_PlantHelpText_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "HarvestHelpText", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_HarvestHelpText_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "RefreshHelpText", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_RefreshHelpText_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "SelectItemHelpText", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_SelectItemHelpText_PropertyInfo));
            GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyPlantManagementViewModel), "BackHelpText", typeof(PlantManagementView_Bindings.MyPlantManagementViewModel_BackHelpText_PropertyInfo));
        }
        
        private static void InitializeElementResources(EmptyKeys.UserInterface.UIElement elem)
        {
            elem.Resources.MergedDictionaries.Add(EmptyKeys.UserInterface.Generated.Styles.Instance);
            elem.Resources.MergedDictionaries.Add(EmptyKeys.UserInterface.Generated.DataTemplatesStoreBlock.Instance);
        }
        
        private static void InitializeElemente_6Resources(EmptyKeys.UserInterface.UIElement elem)
        {
            EmptyKeys.UserInterface.Style style_138 = new EmptyKeys.UserInterface.Style(typeof(EmptyKeys.UserInterface.Controls.ListBoxItem));
            EmptyKeys.UserInterface.Setter setter_142 = new EmptyKeys.UserInterface.Setter(EmptyKeys.UserInterface.Controls.Control.BackgroundProperty, new EmptyKeys.UserInterface.ResourceReferenceExpression("GridItem"));
            style_138.Setters.Add(setter_142);
            System.Func<EmptyKeys.UserInterface.UIElement, EmptyKeys.UserInterface.UIElement> e_6r_0_s_S_1_ctMethod_62 = new System.Func<EmptyKeys.UserInterface.UIElement, EmptyKeys.UserInterface.UIElement>(e_6r_0_s_S_1_ctMethod);
            EmptyKeys.UserInterface.Controls.ControlTemplate e_6_ControlTemplate_62 = new EmptyKeys.UserInterface.Controls.ControlTemplate(typeof(EmptyKeys.UserInterface.Controls.ListBoxItem), e_6r_0_s_S_1_ctMethod_62);
            EmptyKeys.UserInterface.Trigger trigger_138 = new EmptyKeys.UserInterface.Trigger();
            trigger_138.Property = EmptyKeys.UserInterface.UIElement.IsMouseOverProperty;
            trigger_138.Value = true;
            EmptyKeys.UserInterface.Setter setter_143 = new EmptyKeys.UserInterface.Setter(EmptyKeys.UserInterface.Controls.Control.BackgroundProperty, new EmptyKeys.UserInterface.ResourceReferenceExpression("GridItem"));
            trigger_138.Setters.Add(setter_143);
            e_6_ControlTemplate_62.Triggers.Add(trigger_138);
            EmptyKeys.UserInterface.Trigger trigger_139 = new EmptyKeys.UserInterface.Trigger();
            trigger_139.Property = EmptyKeys.UserInterface.Controls.ListBoxItem.IsSelectedProperty;
            trigger_139.Value = true;
            EmptyKeys.UserInterface.Setter setter_144 = new EmptyKeys.UserInterface.Setter(EmptyKeys.UserInterface.Controls.Control.BackgroundProperty, new EmptyKeys.UserInterface.ResourceReferenceExpression("GridItemHover"));
            trigger_139.Setters.Add(setter_144);
            e_6_ControlTemplate_62.Triggers.Add(trigger_139);
            EmptyKeys.UserInterface.Setter setter_145 = new EmptyKeys.UserInterface.Setter(EmptyKeys.UserInterface.Controls.ContentControl.TemplateProperty, e_6_ControlTemplate_62);
            style_138.Setters.Add(setter_145);
            elem.Resources.Add(typeof(EmptyKeys.UserInterface.Controls.ListBoxItem), style_138);
        }
        
        private static EmptyKeys.UserInterface.UIElement e_6r_0_s_S_1_ctMethod(EmptyKeys.UserInterface.UIElement parent)
        {
            EmptyKeys.UserInterface.Controls.Border e_6r_0_s_S_1_Border_7 = new EmptyKeys.UserInterface.Controls.Border();
            e_6r_0_s_S_1_Border_7.Parent = parent;
            e_6r_0_s_S_1_Border_7.Name = "e_7";
            EmptyKeys.UserInterface.Data.Binding e_6r_0_s_S_1_Border_7_Binding_7 = new EmptyKeys.UserInterface.Data.Binding("Background");
            e_6r_0_s_S_1_Border_7_Binding_7.Source = parent;
            e_6r_0_s_S_1_Border_7.SetBinding(EmptyKeys.UserInterface.Controls.Control.BackgroundProperty, e_6r_0_s_S_1_Border_7_Binding_7);
            EmptyKeys.UserInterface.Controls.ContentPresenter e_6r_0_s_S_1_ContentPresenter_8 = new EmptyKeys.UserInterface.Controls.ContentPresenter();
            e_6r_0_s_S_1_Border_7.Child = e_6r_0_s_S_1_ContentPresenter_8;
            e_6r_0_s_S_1_ContentPresenter_8.Name = "e_8";
            e_6r_0_s_S_1_ContentPresenter_8.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Stretch;
            e_6r_0_s_S_1_ContentPresenter_8.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Stretch;
            EmptyKeys.UserInterface.Data.Binding e_6r_0_s_S_1_ContentPresenter_8_Binding_48 = new EmptyKeys.UserInterface.Data.Binding();
            e_6r_0_s_S_1_ContentPresenter_8.SetBinding(EmptyKeys.UserInterface.Controls.ContentPresenter.ContentProperty, e_6r_0_s_S_1_ContentPresenter_8_Binding_48);
            return e_6r_0_s_S_1_Border_7;
        }
        
        private static EmptyKeys.UserInterface.UIElement e_11_s_S_1_ctMethod(EmptyKeys.UserInterface.UIElement parent)
        {
            EmptyKeys.UserInterface.Controls.Border e_11_s_S_1_Border_12 = new EmptyKeys.UserInterface.Controls.Border();
            e_11_s_S_1_Border_12.Parent = parent;
            e_11_s_S_1_Border_12.Name = "e_12";
            e_11_s_S_1_Border_12.SnapsToDevicePixels = true;
            EmptyKeys.UserInterface.Data.Binding e_11_s_S_1_Border_12_Binding_43 = new EmptyKeys.UserInterface.Data.Binding("BorderThickness");
            e_11_s_S_1_Border_12_Binding_43.Source = parent;
            e_11_s_S_1_Border_12.SetBinding(EmptyKeys.UserInterface.Controls.Control.BorderThicknessProperty, e_11_s_S_1_Border_12_Binding_43);
            EmptyKeys.UserInterface.Data.Binding e_11_s_S_1_Border_12_Binding_44 = new EmptyKeys.UserInterface.Data.Binding("BorderBrush");
            e_11_s_S_1_Border_12_Binding_44.Source = parent;
            e_11_s_S_1_Border_12.SetBinding(EmptyKeys.UserInterface.Controls.Control.BorderBrushProperty, e_11_s_S_1_Border_12_Binding_44);
            EmptyKeys.UserInterface.Data.Binding e_11_s_S_1_Border_12_Binding_45 = new EmptyKeys.UserInterface.Data.Binding("Background");
            e_11_s_S_1_Border_12_Binding_45.Source = parent;
            e_11_s_S_1_Border_12.SetBinding(EmptyKeys.UserInterface.Controls.Control.BackgroundProperty, e_11_s_S_1_Border_12_Binding_45);
            EmptyKeys.UserInterface.Controls.ScrollViewer e_11_s_S_1_ScrollViewer_13 = new EmptyKeys.UserInterface.Controls.ScrollViewer();
            e_11_s_S_1_Border_12.Child = e_11_s_S_1_ScrollViewer_13;
            e_11_s_S_1_ScrollViewer_13.Name = "PART_DataScrollViewer";
            e_11_s_S_1_ScrollViewer_13.HorizontalContentAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Stretch;
            e_11_s_S_1_ScrollViewer_13.VerticalContentAlignment = EmptyKeys.UserInterface.VerticalAlignment.Stretch;
            EmptyKeys.UserInterface.Controls.UniformGrid e_11_s_S_1_UniformGrid_14 = new EmptyKeys.UserInterface.Controls.UniformGrid();
            e_11_s_S_1_ScrollViewer_13.Content = e_11_s_S_1_UniformGrid_14;
            e_11_s_S_1_UniformGrid_14.Name = "e_13";
            e_11_s_S_1_UniformGrid_14.Margin = new EmptyKeys.UserInterface.Thickness(4F, 4F, 4F, 4F);
            e_11_s_S_1_UniformGrid_14.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Top;
            e_11_s_S_1_UniformGrid_14.IsItemsHost = true;
            e_11_s_S_1_UniformGrid_14.Columns = 6;
            return e_11_s_S_1_Border_12;
        }
        
        private static EmptyKeys.UserInterface.UIElement e_14_s_S_1_ctMethod(EmptyKeys.UserInterface.UIElement parent)
        {
            EmptyKeys.UserInterface.Controls.Border e_14_s_S_1_Border_15 = new EmptyKeys.UserInterface.Controls.Border();
            e_14_s_S_1_Border_15.Parent = parent;
            e_14_s_S_1_Border_15.Name = "e_15";
            e_14_s_S_1_Border_15.SnapsToDevicePixels = true;
            EmptyKeys.UserInterface.Data.Binding e_14_s_S_1_Border_15_Binding_54 = new EmptyKeys.UserInterface.Data.Binding("BorderThickness");
            e_14_s_S_1_Border_15_Binding_54.Source = parent;
            e_14_s_S_1_Border_15.SetBinding(EmptyKeys.UserInterface.Controls.Control.BorderThicknessProperty, e_14_s_S_1_Border_15_Binding_54);
            EmptyKeys.UserInterface.Data.Binding e_14_s_S_1_Border_15_Binding_55 = new EmptyKeys.UserInterface.Data.Binding("BorderBrush");
            e_14_s_S_1_Border_15_Binding_55.Source = parent;
            e_14_s_S_1_Border_15.SetBinding(EmptyKeys.UserInterface.Controls.Control.BorderBrushProperty, e_14_s_S_1_Border_15_Binding_55);
            EmptyKeys.UserInterface.Data.Binding e_14_s_S_1_Border_15_Binding_56 = new EmptyKeys.UserInterface.Data.Binding("Background");
            e_14_s_S_1_Border_15_Binding_56.Source = parent;
            e_14_s_S_1_Border_15.SetBinding(EmptyKeys.UserInterface.Controls.Control.BackgroundProperty, e_14_s_S_1_Border_15_Binding_56);
            EmptyKeys.UserInterface.Controls.ScrollViewer e_14_s_S_1_ScrollViewer_16 = new EmptyKeys.UserInterface.Controls.ScrollViewer();
            e_14_s_S_1_Border_15.Child = e_14_s_S_1_ScrollViewer_16;
            e_14_s_S_1_ScrollViewer_16.Name = "PART_DataScrollViewer";
            e_14_s_S_1_ScrollViewer_16.HorizontalContentAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Stretch;
            e_14_s_S_1_ScrollViewer_16.VerticalContentAlignment = EmptyKeys.UserInterface.VerticalAlignment.Stretch;
            EmptyKeys.UserInterface.Controls.WrapPanel e_14_s_S_1_WrapPanel_17 = new EmptyKeys.UserInterface.Controls.WrapPanel();
            e_14_s_S_1_ScrollViewer_16.Content = e_14_s_S_1_WrapPanel_17;
            e_14_s_S_1_WrapPanel_17.Name = "e_16";
            e_14_s_S_1_WrapPanel_17.Margin = new EmptyKeys.UserInterface.Thickness(4F, 4F, 4F, 4F);
            e_14_s_S_1_WrapPanel_17.IsItemsHost = true;
            e_14_s_S_1_WrapPanel_17.ItemHeight = 64F;
            e_14_s_S_1_WrapPanel_17.ItemWidth = 64F;
            return e_14_s_S_1_Border_15;
        }
    }
}
