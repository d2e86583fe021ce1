// Engine stand-in: a model the generated views bind to; plain properties.
using EmptyKeys.UserInterface.Media.Imaging;

namespace Sandbox.Game.Screens.Models
{
    public partial class MyInventoryItemModel
    {
        public BitmapImage Icon { get; set; }
    }
}
