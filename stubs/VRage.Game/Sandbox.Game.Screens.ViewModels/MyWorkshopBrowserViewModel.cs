// Engine stand-in: a view model the generated views bind to; plain properties.
namespace Sandbox.Game.Screens.ViewModels
{
    public partial class MyWorkshopBrowserViewModel : MyViewModelBase
    {
        public bool IsPagingInfoVisible { get; set; }
        public bool IsStorageLimitVisible { get; set; }
        public uint TotalPages { get; set; }
    }
}
