// Engine stand-in: a view model the generated views bind to; plain properties.
using System.Windows.Input;

namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyRespawnScreenViewModel : MyViewModelBase
    {
        public ICommand CloseScreenCommand { get; set; }
        public float Height { get; set; }
        public float Width { get; set; }
    }
}
