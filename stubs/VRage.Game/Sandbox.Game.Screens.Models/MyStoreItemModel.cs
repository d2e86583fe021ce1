// Engine stand-in: a model the generated views bind to; plain properties.
using EmptyKeys.UserInterface.Media.Imaging;

namespace Sandbox.Game.Screens.Models
{
    public partial class MyStoreItemModel
    {
        public BitmapImage CurrencyIcon { get; set; }
        public BitmapImage Icon { get; set; }
        public bool IsOffer { get; set; }
    }
}
