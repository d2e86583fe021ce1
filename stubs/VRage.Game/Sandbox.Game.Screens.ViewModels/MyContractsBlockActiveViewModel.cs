// Engine stand-in: a view model the generated views bind to; plain properties.
namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyContractsBlockActiveViewModel : MyViewModelBase
    {
    }
}
