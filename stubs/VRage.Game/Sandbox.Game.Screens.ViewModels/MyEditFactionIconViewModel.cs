// Engine stand-in: a view model the generated views bind to; plain properties.
using EmptyKeys.UserInterface.Media;
using EmptyKeys.UserInterface.Media.Imaging;
using Sandbox.Game.Screens.Models;
using System.Collections.ObjectModel;

namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyEditFactionIconViewModel : MyViewModelBase
    {
        public float ColorValue { get; set; }
        public ColorW FactionColor { get; set; }
        public BitmapImage FactionIconBitmap { get; set; }
        public ObservableCollection<MyFactionIconModel> FactionIcons { get; set; }
        public float Hue { get; set; }
        public ColorW IconColorInternal { get; set; }
        public float Saturation { get; set; }
        public float SaturationIcon { get; set; }
        public MyFactionIconModel SelectedIcon { get; set; }
    }
}
