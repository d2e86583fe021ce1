// Engine stand-in: a model the generated views bind to; plain properties.
using EmptyKeys.UserInterface.Media.Imaging;

namespace Sandbox.Game.Screens.Models
{
    public partial class MyGasTankModel
    {
        public BitmapImage Icon { get; set; }
    }
}
