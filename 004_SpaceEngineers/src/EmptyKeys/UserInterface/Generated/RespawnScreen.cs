namespace EmptyKeys.UserInterface.Generated
{
    using EmptyKeys.UserInterface;
    using EmptyKeys.UserInterface.Controls;
    using EmptyKeys.UserInterface.Controls.Primitives;
    using EmptyKeys.UserInterface.Data;
    using EmptyKeys.UserInterface.Input;
    using EmptyKeys.UserInterface.Interop;
    using EmptyKeys.UserInterface.Media;
    using EmptyKeys.UserInterface.Media.Animation;
    using EmptyKeys.UserInterface.Media.Effects;
    using EmptyKeys.UserInterface.Media.Imaging;
    using EmptyKeys.UserInterface.Renderers;
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    /// Root for the RespawnScreen.
    /// </summary>
    [GeneratedCodeAttribute("Empty Keys UI Generator", "3.2.0.0")]
    public class RespawnScreen : EmptyKeys.UserInterface.Controls.UIRoot
    {
        /// <summary>
        /// The root grid
        /// </summary>
        private EmptyKeys.UserInterface.Controls.Grid rootGrid;
        
        /// <summary>
        /// The e_0 control.
        /// </summary>
        private EmptyKeys.UserInterface.Controls.Image e_0;
        
        /// <summary>
        /// The e_1 control.
        /// </summary>
        private EmptyKeys.UserInterface.Controls.Grid e_1;
        
        /// <summary>
        /// The e_2 control.
        /// </summary>
        private EmptyKeys.UserInterface.Controls.ImageButton e_2;
        
        /// <summary>
        /// The e_3 control.
        /// </summary>
        private EmptyKeys.UserInterface.Controls.StackPanel e_3;
        
        /// <summary>
        /// The e_4 control.
        /// </summary>
        private EmptyKeys.UserInterface.Controls.TextBlock e_4;
        
        /// <summary>
        /// The e_5 control.
        /// </summary>
        private EmptyKeys.UserInterface.Controls.Border e_5;
        
        /// <summary>
        /// Initialize new instance of RespawnScreen class with default values.
        /// </summary>
        public RespawnScreen()
        {
            this.Initialize();
        }
        
        /// <summary>
        /// Initialize new instance of RespawnScreen class with starting size
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public RespawnScreen(int width, int height) : 
                base(width, height)
        {
            this.Initialize();
        }
        
        /// <summary>
        /// Constructs this instance.
        /// </summary>
        private void Initialize()
        {
            Style rootStyle = EmptyKeys.UserInterface.Themes.RootStyle.CreateRootStyle();
            rootStyle.TargetType = this.GetType();
            this.Style = rootStyle;
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Initializes the elements
        /// </summary>
        private void InitializeComponent()
        {
            this.Background = new SolidColorBrush(new ColorW(255, 255, 255, 0));
            this.MessageBoxOverlay = new ColorW(0, 0, 0, 240);
            InitializeElementResources(this);
            this.rootGrid = new EmptyKeys.UserInterface.Controls.Grid();
            this.Content = this.rootGrid;
            this.rootGrid.Name = "rootGrid";
            this.rootGrid.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Left;
            this.rootGrid.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Center;
            EmptyKeys.UserInterface.Controls.RowDefinition rowDefinition1 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            rowDefinition1.Height = new GridLength(0.1F, EmptyKeys.UserInterface.GridUnitType.Star);
            this.rootGrid.RowDefinitions.Add(rowDefinition1);
            EmptyKeys.UserInterface.Controls.RowDefinition rowDefinition2 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            this.rootGrid.RowDefinitions.Add(rowDefinition2);
            EmptyKeys.UserInterface.Controls.RowDefinition rowDefinition3 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            rowDefinition3.Height = new GridLength(0.1F, EmptyKeys.UserInterface.GridUnitType.Star);
            this.rootGrid.RowDefinitions.Add(rowDefinition3);
            Binding widthBinding = new Binding("Width");
            widthBinding.UseGeneratedBindings = true;
            this.rootGrid.SetBinding(EmptyKeys.UserInterface.Controls.Grid.WidthProperty, widthBinding);
            Binding heightBinding = new Binding("Height");
            heightBinding.UseGeneratedBindings = true;
            this.rootGrid.SetBinding(EmptyKeys.UserInterface.Controls.Grid.HeightProperty, heightBinding);
            this.e_0 = new EmptyKeys.UserInterface.Controls.Image();
            this.rootGrid.Children.Add(this.e_0);
            this.e_0.Name = "e_0";
            EmptyKeys.UserInterface.Media.Imaging.BitmapImage bitmapImage1 = new EmptyKeys.UserInterface.Media.Imaging.BitmapImage();
            bitmapImage1.TextureAsset = "Textures\\GUI\\Screens\\screen_background.dds";
            this.e_0.Source = bitmapImage1;
            this.e_0.Stretch = Stretch.Fill;
            EmptyKeys.UserInterface.Controls.Grid.SetRow(this.e_0, 1);
            Binding colorOverlayBinding1 = new Binding("BackgroundOverlay");
            colorOverlayBinding1.UseGeneratedBindings = true;
            this.e_0.SetBinding(EmptyKeys.UserInterface.Media.ImageBrush.ColorOverlayProperty, colorOverlayBinding1);
            this.e_1 = new EmptyKeys.UserInterface.Controls.Grid();
            this.rootGrid.Children.Add(this.e_1);
            this.e_1.Name = "e_1";
            EmptyKeys.UserInterface.Controls.RowDefinition rowDefinition4 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            rowDefinition4.Height = new GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            this.e_1.RowDefinitions.Add(rowDefinition4);
            EmptyKeys.UserInterface.Controls.RowDefinition rowDefinition5 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            rowDefinition5.Height = new GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            this.e_1.RowDefinitions.Add(rowDefinition5);
            EmptyKeys.UserInterface.Controls.RowDefinition rowDefinition6 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            rowDefinition6.Height = new GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            this.e_1.RowDefinitions.Add(rowDefinition6);
            EmptyKeys.UserInterface.Controls.RowDefinition rowDefinition7 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            rowDefinition7.Height = new GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            this.e_1.RowDefinitions.Add(rowDefinition7);
            EmptyKeys.UserInterface.Controls.RowDefinition rowDefinition8 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            this.e_1.RowDefinitions.Add(rowDefinition8);
            EmptyKeys.UserInterface.Controls.RowDefinition rowDefinition9 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            rowDefinition9.Height = new GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            this.e_1.RowDefinitions.Add(rowDefinition9);
            EmptyKeys.UserInterface.Controls.RowDefinition rowDefinition10 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            rowDefinition10.Height = new GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            this.e_1.RowDefinitions.Add(rowDefinition10);
            EmptyKeys.UserInterface.Controls.RowDefinition rowDefinition11 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            rowDefinition11.Height = new GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            this.e_1.RowDefinitions.Add(rowDefinition11);
            EmptyKeys.UserInterface.Controls.RowDefinition rowDefinition12 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            rowDefinition12.Height = new GridLength(1F, EmptyKeys.UserInterface.GridUnitType.Auto);
            this.e_1.RowDefinitions.Add(rowDefinition12);
            EmptyKeys.UserInterface.Controls.RowDefinition rowDefinition13 = new EmptyKeys.UserInterface.Controls.RowDefinition();
            rowDefinition13.Height = new GridLength(10F, EmptyKeys.UserInterface.GridUnitType.Pixel);
            this.e_1.RowDefinitions.Add(rowDefinition13);
            EmptyKeys.UserInterface.Controls.ColumnDefinition columnDefinition1 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            columnDefinition1.Width = new GridLength(75F, EmptyKeys.UserInterface.GridUnitType.Pixel);
            this.e_1.ColumnDefinitions.Add(columnDefinition1);
            EmptyKeys.UserInterface.Controls.ColumnDefinition columnDefinition2 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            columnDefinition2.Width = new GridLength(4F, EmptyKeys.UserInterface.GridUnitType.Star);
            this.e_1.ColumnDefinitions.Add(columnDefinition2);
            EmptyKeys.UserInterface.Controls.ColumnDefinition columnDefinition3 = new EmptyKeys.UserInterface.Controls.ColumnDefinition();
            columnDefinition3.Width = new GridLength(75F, EmptyKeys.UserInterface.GridUnitType.Pixel);
            this.e_1.ColumnDefinitions.Add(columnDefinition3);
            EmptyKeys.UserInterface.Controls.Grid.SetRow(this.e_1, 1);
            this.e_2 = new EmptyKeys.UserInterface.Controls.ImageButton();
            this.e_1.Children.Add(this.e_2);
            this.e_2.Name = "e_2";
            this.e_2.Height = 24F;
            this.e_2.Width = 24F;
            this.e_2.Margin = new Thickness(16F, 16F, 16F, 16F);
            this.e_2.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Right;
            this.e_2.VerticalAlignment = EmptyKeys.UserInterface.VerticalAlignment.Center;
            this.e_2.ImageStretch = Stretch.Uniform;
            EmptyKeys.UserInterface.Media.Imaging.BitmapImage bitmapImage2 = new EmptyKeys.UserInterface.Media.Imaging.BitmapImage();
            bitmapImage2.TextureAsset = "Textures\\GUI\\Controls\\button_close_symbol.dds";
            this.e_2.ImageNormal = bitmapImage2;
            EmptyKeys.UserInterface.Media.Imaging.BitmapImage bitmapImage3 = new EmptyKeys.UserInterface.Media.Imaging.BitmapImage();
            bitmapImage3.TextureAsset = "Textures\\GUI\\Controls\\button_close_symbol_highlight.dds";
            this.e_2.ImageHover = bitmapImage3;
            EmptyKeys.UserInterface.Media.Imaging.BitmapImage bitmapImage4 = new EmptyKeys.UserInterface.Media.Imaging.BitmapImage();
            bitmapImage4.TextureAsset = "Textures\\GUI\\Controls\\button_close_symbol_highlight.dds";
            this.e_2.ImagePressed = bitmapImage4;
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(this.e_2, 2);
            Binding commandBinding1 = new Binding("CloseScreenCommand");
            commandBinding1.UseGeneratedBindings = true;
            this.e_2.SetBinding(EmptyKeys.UserInterface.Controls.Button.CommandProperty, commandBinding1);
            this.e_3 = new EmptyKeys.UserInterface.Controls.StackPanel();
            this.e_1.Children.Add(this.e_3);
            this.e_3.Name = "e_3";
            EmptyKeys.UserInterface.Controls.Grid.SetColumn(this.e_3, 1);
            EmptyKeys.UserInterface.Controls.Grid.SetRow(this.e_3, 1);
            this.e_4 = new EmptyKeys.UserInterface.Controls.TextBlock();
            this.e_3.Children.Add(this.e_4);
            this.e_4.Name = "e_4";
            this.e_4.HorizontalAlignment = EmptyKeys.UserInterface.HorizontalAlignment.Left;
            this.e_4.Foreground = new SolidColorBrush(new ColorW(255, 255, 255, 255));
            this.e_4.Text = "test";
            this.e_5 = new EmptyKeys.UserInterface.Controls.Border();
            this.e_3.Children.Add(this.e_5);
            this.e_5.Name = "e_5";
            this.e_5.Height = 2F;
            this.e_5.Margin = new Thickness(0F, 10F, 0F, 10F);
            this.e_5.Background = new SolidColorBrush(new ColorW(77, 99, 113, 255));
            ImageManager.Instance.AddImage("Textures\\GUI\\Screens\\screen_background.dds");
            ImageManager.Instance.AddImage("Textures\\GUI\\Controls\\button_close_symbol.dds");
            ImageManager.Instance.AddImage("Textures\\GUI\\Controls\\button_close_symbol_highlight.dds");
            EmptyKeys.UserInterface.Data.GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyRespawnScreenViewModel), "Width", typeof(EmptyKeys.UserInterface.Generated.RespawnScreen_Bindings.MyRespawnScreenViewModel_Width_PropertyInfo));
            EmptyKeys.UserInterface.Data.GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyRespawnScreenViewModel), "Height", typeof(EmptyKeys.UserInterface.Generated.RespawnScreen_Bindings.MyRespawnScreenViewModel_Height_PropertyInfo));
            EmptyKeys.UserInterface.Data.GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyRespawnScreenViewModel), "BackgroundOverlay", typeof(EmptyKeys.UserInterface.Generated.RespawnScreen_Bindings.MyRespawnScreenViewModel_BackgroundOverlay_PropertyInfo));
            EmptyKeys.UserInterface.Data.GeneratedPropertyInfo.RegisterGeneratedProperty(typeof(Sandbox.Game.Screens.ViewModels.MyRespawnScreenViewModel), "CloseScreenCommand", typeof(EmptyKeys.UserInterface.Generated.RespawnScreen_Bindings.MyRespawnScreenViewModel_CloseScreenCommand_PropertyInfo));
        }
        
        private static void InitializeElementResources(UIElement elem)
        {
            elem.Resources.MergedDictionaries.Add(EmptyKeys.UserInterface.Generated.Styles.Instance);
        }
    }
}
